/*
 * Tests DevisesPageControl's tri-state vehicle tree by showing it on a host form and driving real
 * mouse messages into it. NewTree builds a group of three vehicles and returns the list that
 * collects each node passed to StateChanged. ClickStateImage locates a node's state image by
 * hit-testing, and LeftClick feeds the click to the tree's window procedure. The tests then check
 * each node's StateImageIndex and which nodes raised events, in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GrymPluginsLantania;
using Xunit;
using Message = System.Windows.Forms.Message;

namespace Tests
{
    /// <summary>
    /// The plug-in's tri-state vehicle tree under Xvfb.
    /// </summary>
    public class PluginFormsTests
    {
        /// <summary>
        /// Sends the mouse messages of a left click, so the tree handles it as it does a user's.
        /// </summary>
        private static void LeftClick(TreeView tree, int x, int y)
        {
            // WndProc is protected, so reflection is the only way to invoke it on an existing tree
            // from outside.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            // The low word holds x and the high word holds y; for x = 30, y = 10 this gives 10 *
            // 65536 + 30 = 655390.
            IntPtr lParam = (IntPtr)((y << 16) | x);
            // A button-down message followed by a button-up message at the same point.
            wndProc.Invoke(tree, new object[] { Message.Create(tree.Handle, 0x0201, (IntPtr)1, lParam) });
            wndProc.Invoke(tree, new object[] { Message.Create(tree.Handle, 0x0202, IntPtr.Zero, lParam) });
        }

        private static void ClickStateImage(TreeView tree, TreeNode node)
        {
            // Vertical midpoint of the node's row.
            int y = node.Bounds.Top + node.Bounds.Height / 2;
            // Scans left of the label from x = 0 and takes the first pixel that hit-tests as the
            // state image. First throws if the row has no state image.
            int x = Enumerable.Range(0, node.Bounds.Left)
                .First(i => tree.HitTest(i, y).Location == TreeViewHitTestLocations.StateImage);
            // Moves two pixels inside the image rather than its edge; an image starting at 20 is
            // clicked at 22.
            LeftClick(tree, x + 2, y);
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
            // The first test expects the group to be Unchecked right after this call.
            tree.SetParentTreeNodeStateRecursively(group);
            group.Expand();
            host.Controls.Add(page);
            // Showing the form gives the tree a handle and laid-out node bounds before any hit
            // test or click.
            host.Show();
            Application.DoEvents();

            List<TreeNode> events = new List<TreeNode>();
            // Like DevisesPageControl.carTree_StateChanged, the handler reads the state already set.
            tree.StateChanged += (s, e) => events.Add(e.Node);
            // Same list object as events, so callers clearing or reading raised see every later
            // event.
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
                // One of three vehicles checked leaves the group mixed.
                Assert.Equal((int)CheckBoxState.Indeterminate, group.StateImageIndex);

                // A click elsewhere on the node changes nothing.
                raised.Clear();
                // Five pixels into the label, past the state image.
                LeftClick(tree, cars[0].Bounds.Left + 5, cars[0].Bounds.Top + cars[0].Bounds.Height / 2);
                Assert.Empty(raised);
                Assert.Equal((int)CheckBoxState.Unchecked, cars[0].StateImageIndex);

                ClickStateImage(tree, cars[1]);
                Assert.Equal((int)CheckBoxState.Unchecked, cars[1].StateImageIndex);
                Assert.Equal(new[] { cars[1] }, raised);
                // With all three vehicles unchecked again, the group returns to Unchecked.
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
                // The group raises first, then changed vehicles in order; cars[0] was already
                // checked.
                Assert.Equal(new[] { group, cars[1], cars[2] }, raised);

                raised.Clear();
                ClickStateImage(tree, group);
                Assert.Equal((int)CheckBoxState.Unchecked, group.StateImageIndex);
                Assert.All(cars, c => Assert.Equal((int)CheckBoxState.Unchecked, c.StateImageIndex));
                // All three vehicles change this time, so all four nodes raise.
                Assert.Equal(new[] { group, cars[0], cars[1], cars[2] }, raised);
                host.Close();
            }
        }
    }
}
