using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GrymPluginsLantania;
using NortaTro;
using Xunit;
using Message = System.Windows.Forms.Message;

namespace Tests
{
    /// <summary>
    /// The plug-in's forms under Xvfb: its resources and designer fields, the tri-state vehicle tree,
    /// the properties dialog and the info panel.
    /// </summary>
    public class PluginFormsTests
    {
        /// <summary>
        /// Sends the mouse messages of a left click, so the tree handles it as it does a user's.
        /// </summary>
        private static void LeftClick(TreeView tree, int x, int y)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            IntPtr lParam = (IntPtr)((y << 16) | x);
            wndProc.Invoke(tree, new object[] { Message.Create(tree.Handle, 0x0201, (IntPtr)1, lParam) });
            wndProc.Invoke(tree, new object[] { Message.Create(tree.Handle, 0x0202, IntPtr.Zero, lParam) });
        }

        private static void ClickStateImage(TreeView tree, TreeNode node)
        {
            int y = node.Bounds.Top + node.Bounds.Height / 2;
            int x = Enumerable.Range(0, node.Bounds.Left)
                .First(i => tree.HitTest(i, y).Location == TreeViewHitTestLocations.StateImage);
            LeftClick(tree, x + 2, y);
        }

        [Fact]
        public void PageAndSettingsDialogBuildWithTheirResources()
        {
            using (Form host = new Form())
            using (DevisesPageControl page = new DevisesPageControl())
            {
                host.Controls.Add(page);
                host.Show();
                Application.DoEvents();

                TriStateTreeView tree = page.Controls.OfType<TriStateTreeView>().Single();
                Assert.Equal(4, tree.StateImageList.Images.Count);
                Assert.Equal(new Size(16, 16), tree.StateImageList.ImageSize);
                // network_gray on the connect picture, configuration on the settings picture.
                Assert.All(page.Controls.OfType<PictureBox>(), pb => Assert.NotNull(pb.Image));
                host.Close();
            }
            using (GrymPluginsLantania.Settings dialog = new GrymPluginsLantania.Settings())
            {
                dialog.Show();
                Application.DoEvents();
                Assert.Equal(GrymPluginsLantania.Settings.Login, dialog.Controls["tbLogin"].Text);
                dialog.Close();
            }
        }

        /// <summary>
        /// The page's own tree, with its state images, holding one group of three unchecked
        /// vehicles.
        /// </summary>
        private static TriStateTreeView NewTree(Form host, out TreeNode group, out List<TreeNode> cars, out List<TreeNode> raised)
        {
            DevisesPageControl page = new DevisesPageControl();
            TriStateTreeView tree = page.Controls.OfType<TriStateTreeView>().Single();
            group = new TreeNode("Легковые");
            cars = new List<TreeNode>();
            for (int i = 0; i < 3; i++)
            {
                TreeNode car = new TreeNode("Машина " + i);
                car.StateImageIndex = (int)CheckBoxState.Unchecked;
                group.Nodes.Add(car);
                cars.Add(car);
            }
            tree.Nodes.Add(group);
            tree.SetParentTreeNodeStateRecursively(group);
            group.Expand();
            host.Controls.Add(page);
            host.Show();
            Application.DoEvents();

            List<TreeNode> events = new List<TreeNode>();
            // Like DevisesPageControl.carTree_StateChanged, the handler reads the state already set.
            tree.StateChanged += (s, e) => events.Add(e.Node);
            raised = events;
            return tree;
        }

        [Fact]
        public void ClickOnVehicleBoxTogglesItRaisesStateChangedAndUpdatesGroup()
        {
            using (Form host = new Form())
            {
                TreeNode group;
                List<TreeNode> cars, raised;
                TriStateTreeView tree = NewTree(host, out group, out cars, out raised);
                Assert.Equal((int)CheckBoxState.Unchecked, group.StateImageIndex);

                ClickStateImage(tree, cars[1]);
                Assert.Equal((int)CheckBoxState.Checked, cars[1].StateImageIndex);
                Assert.Equal(new[] { cars[1] }, raised);
                Assert.Equal((int)CheckBoxState.Indeterminate, group.StateImageIndex);

                // A click elsewhere on the node changes nothing.
                raised.Clear();
                LeftClick(tree, cars[0].Bounds.Left + 5, cars[0].Bounds.Top + cars[0].Bounds.Height / 2);
                Assert.Empty(raised);
                Assert.Equal((int)CheckBoxState.Unchecked, cars[0].StateImageIndex);

                ClickStateImage(tree, cars[1]);
                Assert.Equal((int)CheckBoxState.Unchecked, cars[1].StateImageIndex);
                Assert.Equal(new[] { cars[1] }, raised);
                Assert.Equal((int)CheckBoxState.Unchecked, group.StateImageIndex);
                host.Close();
            }
        }

        [Fact]
        public void ClickOnGroupBoxSetsEveryVehicleThatChanges()
        {
            using (Form host = new Form())
            {
                TreeNode group;
                List<TreeNode> cars, raised;
                TriStateTreeView tree = NewTree(host, out group, out cars, out raised);
                ClickStateImage(tree, cars[0]);
                Assert.Equal((int)CheckBoxState.Indeterminate, group.StateImageIndex);

                // Mixed becomes checked; the vehicle already checked raises no event.
                raised.Clear();
                ClickStateImage(tree, group);
                Assert.Equal((int)CheckBoxState.Checked, group.StateImageIndex);
                Assert.All(cars, c => Assert.Equal((int)CheckBoxState.Checked, c.StateImageIndex));
                Assert.Equal(new[] { group, cars[1], cars[2] }, raised);

                raised.Clear();
                ClickStateImage(tree, group);
                Assert.Equal((int)CheckBoxState.Unchecked, group.StateImageIndex);
                Assert.All(cars, c => Assert.Equal((int)CheckBoxState.Unchecked, c.StateImageIndex));
                Assert.Equal(new[] { group, cars[0], cars[1], cars[2] }, raised);
                host.Close();
            }
        }

        [Fact]
        public void GroupStateFollowsVehiclesAHandlerUnchecks()
        {
            using (Form host = new Form())
            {
                TreeNode group;
                List<TreeNode> cars, raised;
                TriStateTreeView tree = NewTree(host, out group, out cars, out raised);
                // A limit of one, as carTree_StateChanged keeps it: checking a second vehicle
                // unchecks the first.
                TreeNode shown = null;
                tree.StateChanged += (s, e) =>
                {
                    if (e.Node.Parent == null || e.Node.StateImageIndex != (int)CheckBoxState.Checked) return;
                    if (shown != null) shown.StateImageIndex = (int)CheckBoxState.Unchecked;
                    shown = e.Node;
                };
                ClickStateImage(tree, group);
                Assert.Equal(1, cars.Count(c => c.StateImageIndex == (int)CheckBoxState.Checked));
                Assert.Equal((int)CheckBoxState.Indeterminate, group.StateImageIndex);
                host.Close();
            }
        }

        private static UserDevice2 ReadUserDevice(int deviceId)
        {
            CDatabaseLantania db = new CDatabaseLantania();
            db.UserDevice.RowType = typeof(UserDevice2);
            return (UserDevice2)db.UserDevice.GetObjectListByExpr(ud => ud.UserId == 1 && ud.DeviceId == deviceId)[0];
        }

        [Fact]
        public void PropertiesDialogWritesEditedFieldsOnOkOnly()
        {
            UserDevice2 ud = ReadUserDevice(1);
            string comment = ud.Device.Comment;
            using (formDeviceProperties dialog = new formDeviceProperties(ud))
            {
                dialog.Show();
                Application.DoEvents();
                dialog.Controls["tbComment"].Text = "Газель-2";
                ((NumericUpDown)dialog.Controls["nudTrackThickness"]).Value = 5;
                ((NumericUpDown)dialog.Controls["nudTrackTransparency"]).Value = 0x80;
                Assert.Equal(comment, ud.Device.Comment);

                ((Button)dialog.Controls["btnOk"]).PerformClick();
                Assert.Equal("Газель-2", ud.Device.Comment);
                Assert.Equal(5, ud.TrackThickness);
                Assert.Equal("80", ud.TrackTransparency);
                // Colour and car image were not touched and keep their stored values.
                Assert.Equal("ff0000", ud.TrackColor);
                Assert.Equal(1, ud.CarImageId);
                dialog.Close();
            }
        }

        [Fact]
        public void InfoPanelShowsFiguresOfSelectedVehicleAndClearsForGroup()
        {
            UserDevice2 ud = ReadUserDevice(1);
            CDatabaseLantania db = (CDatabaseLantania)ud._table.parentDataBase;
            ud._traks = db.Trak.GetObjectListByExpr(t => t.DeviceId == 1, "Dat1 desc");
            using (ribbonElement panel = new ribbonElement())
            {
                panel.SetUserDevice(ud);
                string probeg = ud.extProbeg;
                Assert.NotEqual("", ud.extSpeed);
                Assert.Equal(probeg, panel.Controls["lbProbegValue"].Text);
                Assert.Equal(ud.extSpeed, panel.Controls["lbSpeedValue"].Text);
                Assert.Equal(ud.extMaxSpeed, panel.Controls["lbMaxSpeedValue"].Text);
                Assert.Equal(ud.extPower, panel.Controls["lbPowerValue"].Text);
                Assert.Equal(ud.extRashod, panel.Controls["lbRashodValue"].Text);
                Assert.NotEqual("", panel.Controls["lbActualnValue"].Text);

                panel.SetUserDevice(null);
                Assert.All(panel.Controls.OfType<Label>().Where(l => l.Name.EndsWith("Value")), l => Assert.Equal("", l.Text));
            }
        }
    }
}
