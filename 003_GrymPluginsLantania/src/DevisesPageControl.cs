/*
 * A docked page that connects to the tracking server, lists the user's vehicles by group in a
 * tri-state checkbox tree, and adds two map layers built over the same device list. Checking a
 * node sets that device's Visible flag, which the layers and the refresh timer read. The number of
 * checked vehicles is capped by a setting, and the vehicle checked earliest is unchecked first
 * when the cap is reached. Connect must run before the tree handlers and the timer, because they
 * depend on CurrentUser and the checked-node list it sets up. DisConnect stops the timer and
 * removes the layers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Dataset;
using NortaTro;
using GrymCore;
using System.IO;
using System.Linq;

namespace GrymPluginsLantania
{
    [Guid("99EECC2D-60C1-44b0-9120-90A6848B0850")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public partial class DevisesPageControl : UserControl, ICustomPage
    {
        /// <summary>
        /// Both layers are created in Connect and removed from the map in DisConnect.
        /// </summary>
        CCarsLayer CarsLayer;
        CTraksLayer TraksLayer;
        mGraphTrackLayer pTrackersLayer;

        /// <summary>
        /// Set in Connect from the logged-in user's devices.
        /// </summary>
        SortList<NortaTro.Device> DeviceList;
        User CurrentUser;

        /// <summary>
        /// Checked vehicle nodes in the order they were checked. When the limit is reached, the
        /// oldest entry (index 0) is unchecked first.
        /// </summary>
        List<TreeNode> cheecked_nodes;
        /// <summary>
        /// Set by a right-click on a node and read by the properties menu item. It keeps the last
        /// right-clicked node until another right-click replaces it.
        /// </summary>
        TreeNode rigthSelectedNode;

        public DevisesPageControl()
        {
            InitializeComponent();
            // The grey picture marks the disconnected state; Connect swaps in the network picture
            // and DisConnect swaps the grey one back.
            pictureBox1.Image = System.Drawing.Image.FromStream(
                new MemoryStream(Properties.Resources.network_gray));
        }

        #region ICustomPage Members

        public bool CanRemove()
        {          
            return true;
        }

        public object Control
        {
            get
            {
                return this;
            }
        }

        public string PlacementCode
        {
            get 
            {
                return "800:800";
            }
        }

        #endregion

        #region IGrymObject Members

        public string Caption
        {
            get 
            {
                return "Мониторинг LANTANIA";
            }
        }

        public string Description
        {
            get 
            {
                return "Спутниковый мониторинг автотранспорта tracking.example";
            }
        }

        public object Icon
        {
            get 
            {
                System.Drawing.Image im = Properties.Resources.cargrey;
                byte[] data = null;
                using (MemoryStream stream = new MemoryStream())
                {
                    im.Save(stream, im.RawFormat);
                    // Exactly the bytes written, without the unused tail of the stream's buffer.
                    data = stream.ToArray();
                    stream.Close();
                }

                return LantaniaPlugin.pHeadHandler.pFactory.CreateRasterFromMemory(data);
            }
        }

        public string Tag
        {
            get 
            {
                // The runtime type name serves as the tag.
                return this.GetType().Name;
            }
        }

        #endregion

        #region Приватные методы

        private void button1_Click(object sender, EventArgs e)
        { 
            // The running timer serves as the "connected" flag, so the same button toggles between
            // connecting and disconnecting. It goes through the ribbon's commands, so that their
            // buttons follow.
            if (timer1.Enabled){ LantaniaPlugin.pHeadHandler.ribbon.m_buttondisconnect.OnCommand(); return;}
            LantaniaPlugin.pHeadHandler.ribbon.m_buttonconnect.OnCommand();
        }

        /// <summary>
        /// Returns false when the server can't be reached or the login is rejected. It returns true
        /// after a full setup, and also right after the outdated-plugin message, which comes before
        /// the tree, layers and timer are set up.
        /// </summary>
        public bool Connect()
        {
            // Есди в настройках ничего не указано то просим залогиниться
            if (String.IsNullOrEmpty(Settings.Login) || Settings.Login == "<<login>>")
            {
                // Once the dialog closes, the login goes on with whatever Settings then holds,
                // even if nothing was entered.
                MessageBox.Show("Для работы плагина нужно задать логин и пароль пользователя!");
                using Settings sdia = new Settings();
                sdia.ShowDialog();
            }

            if (LantaniaPlugin.pHeadHandler.wdb == null)
            {
                // The data connection is created once and kept on the shared handler, so a later
                // Connect reuses it. The casts to UserDevice2 and mPoint made in this control and
                // in the layers expect these row types to be set before the first query.
                LantaniaPlugin.pHeadHandler.wdb = new CWebLantania();

                LantaniaPlugin.pHeadHandler.wdb.CarImage.RowType = typeof(CarImage2);
                LantaniaPlugin.pHeadHandler.wdb.UserDevice.RowType = typeof(UserDevice2);
                LantaniaPlugin.pHeadHandler.wdb.Trak.RowType = typeof(mPoint);
            }
            
            try
            {
                CurrentUser = LantaniaPlugin.pHeadHandler.wdb.OpenConnection(Settings.Login, Settings.Password);
                
                // Проверка версии
                int vers = Properties.Settings.Default.CurrentVersion;

                try
                {
                    // Если есть обновление критично то форсируем скачивание
                    GrymPlugins gp = LantaniaPlugin.pHeadHandler.wdb.GrymPlugins.GetObjectByExpr(pz0 => (pz0.Vers > vers + 10));
                    if (gp != null)
                    {
                        // Не совподают версии критичных обновлений
                        MessageBox.Show("Данный плагин устарел, необходимо установить новую версию!");
                        return true;
                    }
                    gp = LantaniaPlugin.pHeadHandler.wdb.GrymPlugins.GetObjectByExpr(pz0 => (pz0.Vers > vers));
                    if (gp != null)
                    {
                        MessageBox.Show("Выпущена новая версия плагина, рекомендуется скачать обновления!");
                    }
                }
                catch { }
            }
            catch
            {
                // Any exception from OpenConnection ends up here.
                MessageBox.Show("Нет соединения с сервером!");
                return false;
            }

            if (CurrentUser == null)
            {
                // OpenConnection returns null for a rejected login.
                MessageBox.Show("Неправильно указанно имя пользователя или пароль!");
                return false;
            }

            DeviceList = CurrentUser.Devices;

            // Добавление списка ТС в деревоп
            CreateCarsTree(CurrentUser.GroupDevices, CurrentUser.UserDevices);

            
            // Both layers share the list that the tree nodes are built from, so Visible flags set
            // through the tree are what the layers filter on.
            LantaniaPlugin.pHeadHandler.pBaseView.Frame.Map.Layers.AddLayer(TraksLayer = new
                 CTraksLayer(CurrentUser.UserDevices));
            LantaniaPlugin.pHeadHandler.pBaseView.Frame.Map.Layers.AddLayer(CarsLayer = new
                 CCarsLayer(CurrentUser.UserDevices));
            
            IMapGraphics pdd = (IMapGraphics)LantaniaPlugin.pHeadHandler.pMap;
            pictureBox1.Image = System.Drawing.Image.FromStream(
                new MemoryStream(Properties.Resources.network));
            // Разместить трекер на карте
            timer1.Start();
            // The tree stays disabled until a connection succeeds, and DisConnect disables it
            // again.
            carTree.Enabled = true;
            return true;
        }

        private void CreateCarsTree(SortList<GroupDevice> listGroup, SortList<UserDevice> listUserDev)
        {
            // The checked-node list is rebuilt from scratch. The handlers are removed before being
            // added so that a repeated Connect doesn't attach them twice.
            cheecked_nodes = new List<TreeNode>();
            
            // Attach the event handler
            carTree.StateChanged -= new TreeViewEventHandler(carTree_StateChanged);
            carTree.AfterSelect -= new TreeViewEventHandler(carTree_AfterSelect);
            carTree.NodeMouseClick -= new TreeNodeMouseClickEventHandler(carTree_NodeMouseClick);
            carTree.StateChanged += new TreeViewEventHandler(carTree_StateChanged);
            carTree.AfterSelect += new TreeViewEventHandler(carTree_AfterSelect);
            carTree.NodeMouseClick += new TreeNodeMouseClickEventHandler(carTree_NodeMouseClick);
            int MaxVisibleCars = Properties.Settings.Default.MaxVisibleCars;
            // Remove all the tree view nodes
            this.carTree.Nodes.Clear();
            
            TreeNode root;

            // One root is created per group, holding the devices whose GroupId matches that
            // group's id. Devices with GroupId 0 go under a separate root. A device whose GroupId
            // matches no group and isn't 0 gets no node at all.
            foreach (GroupDevice gr in listGroup)
            {
                root = new TreeNode(gr.Name);
                root.Tag = gr;
                carTree.Nodes.Add(root);
                int groupDeviceId = gr.id;
                foreach (UserDevice ud in listUserDev.Where(ud001 => ud001.GroupId == groupDeviceId))
                {
                    // The label is the device comment, followed by the icon in parentheses when
                    // one is set. For example, comment "Truck" with icon "red" gives "Truck(red)".
                    string s = ud.Device.Comment + (String.IsNullOrEmpty(ud.Device.Icon) ? "" : "(" + ud.Device.Icon + ")");
                    TreeNode t = new TreeNode(s);
                    t.ContextMenuStrip = this.contextMenuStrip1;
                    t.Tag = ud;
                    if (ud.Visible)
                    {
                        // The check is "<", so at most MaxVisibleCars stored-visible vehicles stay
                        // checked. With a limit of 3, three are kept and the rest are stored as
                        // hidden.
                        if (cheecked_nodes.Count < MaxVisibleCars)
                        {
                            cheecked_nodes.Add(t);
                            
                        }
                        else { ud.Visible = false; }
                    }
                    // Image index 2 means checked and 1 means unchecked; StateChanged reads index
                    // 2 back as visible.
                    t.StateImageIndex = ud.Visible ? 2 : 1;
                    root.Nodes.Add(t);
                }
                // The parent's tri-state image is computed from its children, so it runs only
                // after all of them have been added.
                carTree.SetParentTreeNodeStateRecursively(root);
            }

            var dcs = listUserDev.Where(ud001 => ud001.GroupId == 0);
            if (dcs.Count() > 0)
            {
                // This root has no Tag, so selecting it does nothing in AfterSelect. Group roots
                // carry a GroupDevice instead, which reaches the info panel as null.
                root = new TreeNode("Без группы");
                carTree.Nodes.Add(root);
                foreach (UserDevice ud in dcs)
                {
                    string s = ud.Device.Comment + (String.IsNullOrEmpty(ud.Device.Icon) ? "" : "(" + ud.Device.Icon + ")");
                    TreeNode t = new TreeNode(s);
                    t.ContextMenuStrip = this.contextMenuStrip1;
                    t.Tag = ud;
                    if (ud.Visible)
                    {
                        if (cheecked_nodes.Count < MaxVisibleCars)
                        {
                            cheecked_nodes.Add(t);

                        }
                        else { ud.Visible = false; }
                    }
                    t.StateImageIndex = ud.Visible ? 2 : 1;
                    root.Nodes.Add(t);
                }
                carTree.SetParentTreeNodeStateRecursively(root);
            }
        }

        /// <summary>
        /// Обработка события при выборе чекбокса в дереве транспорта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void carTree_StateChanged(object sender, TreeViewEventArgs e)
        {
            TreeNode t = e.Node;
            if (t.Tag is UserDevice)
            {
                UserDevice ud = (UserDevice)t.Tag;
                // At this point ud.Visible still holds the old state, so !ud.Visible means the
                // node is being checked. If the list is already at the limit, the oldest checked
                // vehicle is unchecked first.
                if (!ud.Visible && cheecked_nodes.Count >= Properties.Settings.Default.MaxVisibleCars)
                {
                    // Убрать одну машину
                    TreeNode noufoc = cheecked_nodes[0];
                    cheecked_nodes.RemoveAt(0);

                    // The evicted node is unchecked directly rather than through the tree's own
                    // state change, and its parent's state is recomputed. With a limit of 2 and A
                    // then B checked, checking C evicts A and leaves B and C.
                    noufoc.StateImageIndex = 1;
                    ((UserDevice)noufoc.Tag).Visible = false;
                    carTree.SetParentTreeNodeStateRecursively(noufoc.Parent);
                }
                // The node's new state is read from its image index, which the tree has already
                // switched.
                ud.Visible = t.StateImageIndex == 2;
                if (ud.Visible)
                {
                    cheecked_nodes.Add(t);
                }
                else
                {
                    // Unchecking a node that isn't in the list leaves the list unchanged.
                    cheecked_nodes.Remove(t);
                }
                // The map is redrawn so that the layers requery with the new Visible flags.
                LantaniaPlugin.pHeadHandler.pBaseView.Frame.Map.Invalidate(true);
            }
        }

        private void carTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode tn = e.Node;
            if (tn.Tag != null)
            {
                // The info panel receives either the device or null, for any node that has a Tag.
                LantaniaPlugin.pHeadHandler.ribbon.reInfoPanel.SetUserDevice(tn.Tag as UserDevice2);
                if (tn.Tag is UserDevice2)
                {
                    IMapPoint ipp = ((UserDevice2)tn.Tag).grymLastPoint;
                    if (ipp != null)
                    {
                        // The map moves to the device's last known point, but only when one
                        // exists.
                        LantaniaPlugin.pHeadHandler.pBaseView.Frame.Map.ShowPos(ipp, 0, false, false);
                    }
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // While the server can't be reached the tick goes on without new points.
            try
            {
                // CurrentUser is set before the timer starts, since Connect is the only place that
                // starts it. Only visible devices fetch new track points, and exceptions other
                // than WebException still escape the tick.
                foreach (NortaTro.UserDevice ud in CurrentUser.UserDevices)
                {
                    if (ud.Visible)
                    {
                        (ud as UserDevice2).UpdateTraks();
                    }
                }
            }
            catch (System.Net.WebException) { }
            // The panel and the map refresh on every tick, even when fetching the tracks failed.
            LantaniaPlugin.pHeadHandler.ribbon.reInfoPanel.UpdateData();
            LantaniaPlugin.pHeadHandler.pBaseView.Frame.Map.Invalidate(true);
        }

        #endregion



        /// <summary>
        /// Stops the refresh only; the layers stay on the map.
        /// </summary>
        public void Terminate()
        {
            timer1.Stop();
        }


        private void btnConfig_Click(object sender, EventArgs e)
        {
            using Settings sdia = new Settings();
            // Opens the same dialog as Connect. The login it holds is read only on the next
            // Connect.
            sdia.ShowDialog();
        }

        private void tsMenuItemProp_Click(object sender, EventArgs e)
        {
            // The menu is attached to device nodes only, so the node here carries a UserDevice.
            if (rigthSelectedNode != null)
            {
                UserDevice ud = rigthSelectedNode.Tag as UserDevice;
                formDeviceProperties fr = new formDeviceProperties(ud);
                if (fr.ShowDialog() == DialogResult.OK)
                {
                    // After OK, both the device's user link and the device itself are saved, and
                    // then grymClear is called on the device.
                    ud.SaveTry();
                    ud.Device.SaveTry();
                    (ud as UserDevice2).grymClear();
                }
            }
        }

        private void carTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Seleck node
                rigthSelectedNode = e.Node;
            }
        }

        /// <summary>
        /// Undoes the map-side part of Connect. CurrentUser and the tree nodes stay as they were.
        /// </summary>
        public void DisConnect()
        {
            timer1.Stop();
            pictureBox1.Image = System.Drawing.Image.FromStream(
                new MemoryStream(Properties.Resources.network_gray));
            LantaniaPlugin.pHeadHandler.pBaseView.Frame.Map.Layers.RemoveLayer(TraksLayer);
            LantaniaPlugin.pHeadHandler.pBaseView.Frame.Map.Layers.RemoveLayer(CarsLayer);
            carTree.Enabled = false;
        }
    }
}
