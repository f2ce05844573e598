/*
 * Drives the plug-in end to end in the host window that Program.CreateHost builds. Each test
 * writes the plug-in's settings by reflection, opens a new host, then runs ribbon commands,
 * clicks, timer ticks and map queries and checks the tree, layers, ribbon buttons, messages and
 * database rows. WithDialogs runs an action while a 100 ms timer answers modal dialogs, and the
 * message texts it returns are how tests see what the plug-in told the user. Private state such as
 * the page's timer1, its picture boxes and the head handler is reached through Field and Call.
 * Rows a test adds are removed in finally blocks, as all tests share one database.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Dataset;
using GrymCore;
using GrymHost;
using GrymPluginsLantania;
using NortaTro;
using Xunit;
using Message = System.Windows.Forms.Message;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
    /// <summary>
    /// The plug-in's jobs as a user starts them in the map host stand-in (GrymHost, opened by its
    /// start Program.CreateHost), against the bridge and database stand-ins and the seed data. Modal
    /// dialogs are answered from a timer, as a user would answer them.
    /// </summary>
    public class HostTests : IClassFixture<BridgeFixture>, IDisposable
    {
        private readonly HostForm host;
        private readonly CDatabaseLantania db = new CDatabaseLantania();

        public HostTests()
        {
            // Proxy and settings are reset for every test, because tests change them (DeadProxy,
            // other logins, lower MaxVisibleCars) and Settings.Default lives for the whole run.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + BridgeFixture.Port);
            SetSetting("login", "demo");
            SetSetting("password", "demo");
            SetSetting("MaxVisibleCars", 5);
            // Tracks of the last 30 days: the seed's points are minutes old when the database starts.
            SetSetting("IntervalMinute", 30 * 24 * 60);
            // The host is created only after the settings are in place; Show and DoEvents let its
            // window come up before the test acts.
            host = GrymHost.Program.CreateHost();
            host.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // A host that is still open is closed, which stops the plug-in's work as the Terminate
            // test shows; one already closed is only disposed.
            if (!host.IsDisposed) host.Close();
            host.Dispose();
        }

        // ---- helpers ----

        private static void SetSetting(string name, object value)
        {
            // Writes a property of the plug-in's Settings.Default by reflection; the value must
            // have the property's type, or SetValue throws.
            Type t = typeof(LantaniaPlugin).Assembly.GetType("GrymPluginsLantania.Properties.Settings");
            object settings = t.GetProperty("Default").GetValue(null);
            t.GetProperty(name).SetValue(settings, value);
        }

        private static object Field(object o, string name)
        {
            // Walks up the base types, because GetField doesn't return private fields declared on
            // a base class; a name found nowhere throws instead of giving null.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        private static void Call(object o, Type declaring, string method, params object[] args)
        {
            // Only non-public instance methods are found; an unknown name makes GetMethod return
            // null and Invoke throw.
            declaring.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Runs act; the modal dialogs that open meanwhile are answered in turn: a message box is
        /// noted and closed, any other dialog goes to the next of the given answers (none left:
        /// Cancel). Returns the messages.
        /// </summary>
        private static List<string> WithDialogs(Action act, params Action<Form>[] answers)
        {
            List<string> messages = new List<string>();
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            // seen keeps each dialog once, so one already handled isn't answered again on later
            // ticks.
            HashSet<Form> seen = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!f.Modal || !f.Visible || !seen.Add(f)) continue;
                        // A message box is told from other dialogs by its private msgbox_text
                        // field, whose text is recorded.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null)
                        {
                            messages.Add((string)text.GetValue(f));
                            // Setting DialogResult on a modal form closes it and ends its
                            // ShowDialog.
                            f.DialogResult = DialogResult.OK;
                        }
                        else if (queue.Count > 0)
                        {
                            // Run after the tick: Mono does not tick a timer again while its
                            // handler runs, and an answer may open the next dialog.
                            Action<Form> answer = queue.Dequeue();
                            f.BeginInvoke((Action)(() => answer(f)));
                        }
                        else f.DialogResult = DialogResult.Cancel;
                    }
                };
                // The timer starts before act, because act blocks inside ShowDialog until the
                // dialogs are answered; the using disposes it once act returns.
                timer.Start();
                act();
            }
            // Every given answer must have been used, so a dialog that never opened fails the
            // test.
            Assert.Empty(queue);
            return messages;
        }

        private static Action<Form> SettingsAnswer(string login, string password)
        {
            return f =>
            {
                // The type check fails the test if some other dialog came up first; OK then stores
                // the typed login and password.
                Assert.IsType<GrymPluginsLantania.Settings>(f);
                f.Controls.Find("tbLogin", true)[0].Text = login;
                f.Controls.Find("tbPassword", true)[0].Text = password;
                ((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
            };
        }

        private DevisesPageControl Page
        {
            // Single fails unless the plug-in added exactly one page.
            get { return (DevisesPageControl)host.Pages.Single(); }
        }

        private TriStateTreeView Tree
        {
            get { return Page.Controls.OfType<TriStateTreeView>().Single(); }
        }

        private TreeNode Node(string text)
        {
            // Vehicle nodes sit one level below the group nodes and are matched by the start of
            // their text; Single fails on no match or several.
            return Tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).Single(n => n.Text.StartsWith(text));
        }

        private Timer PageTimer
        {
            get { return (Timer)Field(Page, "timer1"); }
        }

        private List<string> Connect()
        {
            // No answers are given, so any dialog other than a message box is cancelled; expanding
            // the tree gives vehicle nodes on-screen bounds for clicks.
            List<string> messages = WithDialogs(() => host.Command("Установить").Invoke());
            Tree.ExpandAll();
            Application.DoEvents();
            return messages;
        }

        /// <summary>
        /// One tick of the page's timer, as after its 10 seconds.
        /// </summary>
        private void Tick()
        {
            // Calls the timer's protected OnTick, which raises Tick at once without waiting for
            // the interval.
            Call(PageTimer, typeof(Timer), "OnTick", EventArgs.Empty);
            Application.DoEvents();
        }

        private void ClickPicture(string name)
        {
            // OnClick on the private picture box raises its Click as a user's click would.
            Call(Field(Page, name), typeof(Control), "OnClick", EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>
        /// The mouse messages of a click at a point of the tree, handled as a user's click.
        /// </summary>
        private void MouseClick(int down, int up, int x, int y)
        {
            // lParam packs the client point as in Windows mouse messages, y in the high 16 bits
            // and x in the low; WndProc takes the messages as if they came from the window's
            // queue.
            IntPtr lParam = (IntPtr)((y << 16) | x);
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            wndProc.Invoke(Tree, new object[] { Message.Create(Tree.Handle, down, (IntPtr)1, lParam) });
            wndProc.Invoke(Tree, new object[] { Message.Create(Tree.Handle, up, IntPtr.Zero, lParam) });
            Application.DoEvents();
        }

        private void ClickCheckBox(TreeNode node)
        {
            int y = node.Bounds.Top + node.Bounds.Height / 2;
            // Scans x rightward from 0 along the node's middle row until HitTest reports the state
            // image, where the check box is drawn; 0x0201 and 0x0202 are the left button down and
            // up messages, sent 2 pixels inside it.
            int x = Enumerable.Range(0, node.Bounds.Left).First(i => Tree.HitTest(i, y).Location == TreeViewHitTestLocations.StateImage);
            MouseClick(0x0201, 0x0202, x + 2, y);
        }

        private List<DrawnShape> Shapes(string layer)
        {
            // Layers are told apart by class name: CTraksLayer for tracks, CCarsLayer for cars.
            return host.MapView.QueryShapes().Where(d => d.Layer.GetType().Name == layer).ToList();
        }

        private static PointF Local(decimal lng, decimal lat)
        {
            // Expected positions go through GeoTransformation.ToLocal and are narrowed to float,
            // like the drawn points they are compared with.
            MapPoint p = GeoTransformation.ToLocal((double)lng, (double)lat);
            return new PointF((float)p.X, (float)p.Y);
        }

        private static PointF Local(IMapPoint p)
        {
            return new PointF((float)p.X, (float)p.Y);
        }

        private Trak AddTrak(int deviceId, decimal lat, decimal lng, DateTime dat1)
        {
            // Saves a moving point (speed 61, motor on); Dat1 is cut to whole milliseconds, e.g.
            // 10:11:12.3456789 becomes 10:11:12.3450000 with its Kind kept, so it equals the value
            // read back.
            Trak t = db.Trak.NewInstance();
            // The database keeps milliseconds.
            dat1 = new DateTime(dat1.Ticks - dat1.Ticks % TimeSpan.TicksPerMillisecond, dat1.Kind);
            t.DeviceId = deviceId;
            t.lat = lat;
            t.lng = lng;
            t.Dat1 = dat1;
            t.Speed = 61;
            t.Motor = true;
            t.Save2();
            return t;
        }

        /// <summary>
        /// A proxy on a loopback port that nothing listens on, as when the bridge is down.
        /// </summary>
        private static WebProxy DeadProxy()
        {
            // Port 0 lets the system pick a free port; stopping the listener at once leaves that
            // port with nothing listening, so requests through the proxy fail to connect.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int deadPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return new WebProxy("http://127.0.0.1:" + deadPort);
        }

        /// <summary>
        /// The ids of the shapes that the host pulls with Next from a query by id.
        /// </summary>
        private static List<int> ShapesById(ILayer layer, int id)
        {
            // Plays the host's part: each Next fills the given IShapeFill, reached through its
            // ComWrap wrapper, until it returns false.
            IPluginShapeCursor cursor = ((IPluginShapeLayer)layer).QueryShapeById(id);
            ShapeFill fill = new ShapeFill();
            IShapeFill wrappedFill = ComWrap.Wrap<IShapeFill>(fill);
            List<int> oids = new List<int>();
            while (cursor.Next(wrappedFill))
            {
                oids.Add(fill.Shape.Oid);
                // A new Shape for each call, so every id read comes from that call's fill.
                fill.Shape = new Shape();
            }
            return oids;
        }

        private static void Delete(BObject row)
        {
            row.MarkForDeletion();
            row.Save2();
        }

        // ---- 1. XMLInfo ----

        [Fact]
        public void HostShowsThePluginsNameAndDescription()
        {
            // The name and description come from the plug-in's XML info; the title bar shows the
            // name and the status line the description.
            Assert.Equal("Спутниковый мониторинг транспорта LANTANIA", host.PluginName);
            Assert.Contains(host.PluginName, host.Text);
            Assert.StartsWith("Модуль позволяет вести наблюдение за перемещением транспорта в пределах города", host.Status.Text);
        }

        // ---- 2. Initialize and Terminate ----

        [Fact]
        public void InitializeBuildsTheRibbonAndTerminateReleasesWhatItTook()
        {
            // Initialize makes one tab with two groups: Связь holding the connect and disconnect
            // commands and Информация holding the info panel; only connect is enabled before
            // connecting.
            TabPage tab = host.Ribbon.TabPages.Cast<TabPage>().Single();
            Assert.Equal("LANTANIA.RU", tab.Text);
            GroupBox[] groups = tab.Controls[0].Controls.OfType<GroupBox>().ToArray();
            Assert.Equal(new[] { "Связь", "Информация" }, groups.Select(g => g.Text));
            Assert.Equal(new[] { "Установить", "Разорвать" }, host.Commands.Select(c => c.Caption));
            Assert.True(host.Command("Установить").Button.Enabled);
            Assert.False(host.Command("Разорвать").Button.Enabled);
            Assert.IsType<ribbonElement>(groups[1].Controls[0].Controls.Cast<Control>().Single());

            Connect();
            // pHeadHandler is the plug-in's static holder of the host objects; its fields are read
            // before Close so they can be released afterwards.
            object headHandler = typeof(LantaniaPlugin).GetField("pHeadHandler", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            object ribbon = Field(headHandler, "ribbon");
            bool timerRuns = true;
            // FormClosed records whether the page timer still runs while the host closes; it must
            // be stopped by then.
            host.FormClosed += delegate { timerRuns = PageTimer.Enabled; };
            host.Close();
            Assert.False(timerRuns);
            // The host objects and the buttons' icons are let go: Mono answers -1 for a wrapper
            // that was already released to zero.
            foreach (string name in new[] { "pLayers", "pMenu", "pPopupMenu", "pMapCoordinateTransformationGeo", "pMap", "pFrame", "pFactory", "pBaseView", "pRoot" })
                Assert.Equal(-1, Marshal.ReleaseComObject(Field(headHandler, name)));
            // The two ribbon buttons' icons are checked the same way, under different field names.
            Assert.Equal(-1, Marshal.ReleaseComObject(Field(Field(ribbon, "m_buttonconnect"), "_mIcon")));
            Assert.Equal(-1, Marshal.ReleaseComObject(Field(Field(ribbon, "m_buttondisconnect"), "m_icon")));
        }

        // ---- 3. Options ----

        [Fact]
        public void OptionsAndThePagesSettingsPictureOpenTheSettingsDialogThatKeepsTheLogin()
        {
            bool ok = false;
            // ShowOptions opens the Settings dialog modally; OK stores the new credentials, read
            // back from Settings.Login and Settings.Password.
            WithDialogs(() => ok = host.ShowOptions(), SettingsAnswer("petrov", "petrov7"));
            Assert.True(ok);
            Assert.Equal("petrov", GrymPluginsLantania.Settings.Login);
            Assert.Equal("petrov7", GrymPluginsLantania.Settings.Password);

            // The stored petrov account connects, and its tree holds only the group Основная.
            Connect();
            Assert.Equal(new[] { "Основная" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            string shown = null;
            // The page's second picture box opens the same dialog, filled with the stored login;
            // it is cancelled once read.
            WithDialogs(() => ClickPicture("pictureBox2"), f => { shown = f.Controls.Find("tbLogin", true)[0].Text; f.DialogResult = DialogResult.Cancel; });
            Assert.Equal("petrov", shown);
        }

        // ---- 4. Connect ----

        [Fact]
        public void ConnectShowsThePageBuildsTheTreeAddsTheLayersAndStartsTheTimer()
        {
            // An empty message list means no warning or error box came up.
            Assert.Empty(Connect());
            Assert.Same(Page, host.ActivePage);
            Assert.Equal(" Мониторинг LANTANIA", host.PageCaption.Text);
            // Three groups for the demo user; Без группы holds Курьер, the vehicle with no group.
            Assert.Equal(new[] { "Легковые", "Грузовые", "Без группы" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Газель" }, Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Камаз" }, Tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Курьер" }, Tree.Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The tracks layer is added before the cars layer.
            Assert.Equal(new[] { "CTraksLayer", "CCarsLayer" }, host.MapView.Layers.Select(l => l.GetType().Name));
            Assert.True(PageTimer.Enabled);
            Assert.False(host.Command("Установить").Button.Enabled);
            Assert.True(host.Command("Разорвать").Button.Enabled);
        }

        [Fact]
        public void ConnectRunsTheVersionCheck()
        {
            // A LANTANIA row with Vers 2 is newer than the plug-in, so connecting shows a warning
            // yet still adds both layers; finally deletes the row so later tests see no warning.
            GrymPlugins newer = db.GrymPlugins.NewInstance();
            newer.Name = "LANTANIA";
            newer.Vers = 2;
            newer.Save2();
            try
            {
                Assert.Equal(new[] { "Выпущена новая версия плагина, рекомендуется скачать обновления!" }, Connect());
                Assert.Equal(2, host.MapView.Layers.Count);
            }
            finally
            {
                Delete(newer);
            }
        }

        [Fact]
        public void ConnectWithoutStoredLoginAsksForItFirst()
        {
            SetSetting("login", "<<login>>");
            // With "<<login>>" stored, the plug-in asks for credentials first, then opens Settings
            // and connects with the demo account typed in.
            List<string> messages = WithDialogs(() => host.Command("Установить").Invoke(), SettingsAnswer("demo", "demo"));
            Assert.Equal(new[] { "Для работы плагина нужно задать логин и пароль пользователя!" }, messages);
            Assert.Equal(3, Tree.Nodes.Count);
            Assert.True(host.Command("Разорвать").Button.Enabled);
        }

        [Fact]
        public void ConnectWithEmptyLoginOrWrongPasswordIsRefused()
        {
            SetSetting("login", "");
            // An empty login brings the same prompt; the wrong password then fails the logon,
            // leaving no layers, the timer stopped and only connect enabled.
            List<string> messages = WithDialogs(() => host.Command("Установить").Invoke(), SettingsAnswer("demo", "wrong"));
            Assert.Equal(new[] { "Для работы плагина нужно задать логин и пароль пользователя!", "Неправильно указанно имя пользователя или пароль!" }, messages);
            Assert.Empty(host.MapView.Layers);
            Assert.False(PageTimer.Enabled);
            Assert.True(host.Command("Установить").Button.Enabled);
            Assert.False(host.Command("Разорвать").Button.Enabled);
        }

        [Fact]
        public void ConnectWithoutBridgeSaysThereIsNoConnection()
        {
            // Nothing listens on the proxy port, so the logon request fails and the no-connection
            // message is shown.
            WebRequest.DefaultWebProxy = DeadProxy();
            Assert.Equal(new[] { "Нет соединения с сервером!" }, Connect());
            Assert.Empty(host.MapView.Layers);
            Assert.True(host.Command("Установить").Button.Enabled);
        }

        [Fact]
        public void PagesNetworkPictureDisconnectsAndConnectsWithTheRibbonInStep()
        {
            Connect();
            // pictureBox1 toggles the connection, disconnecting here and connecting on the second
            // click; RefreshCommands is called before the ribbon buttons are read.
            ClickPicture("pictureBox1");
            Assert.False(PageTimer.Enabled);
            Assert.Empty(host.MapView.Layers);
            host.RefreshCommands();
            Assert.True(host.Command("Установить").Button.Enabled);
            Assert.False(host.Command("Разорвать").Button.Enabled);

            // Reconnecting brings no message.
            Assert.Empty(WithDialogs(() => ClickPicture("pictureBox1")));
            Assert.True(PageTimer.Enabled);
            Assert.Equal(2, host.MapView.Layers.Count);
            host.RefreshCommands();
            Assert.False(host.Command("Установить").Button.Enabled);
            Assert.True(host.Command("Разорвать").Button.Enabled);
        }

        // ---- 5. The vehicle tree ----

        [Fact]
        public void CheckingAVehicleShowsItAndUncheckingHidesIt()
        {
            Connect();
            Tick();
            // After the first tick cars 1 and 3 show, so the stored visible set is Газель and
            // Курьер, not Камаз.
            Assert.Equal(new[] { 1, 3 }, Shapes("CCarsLayer").Select(d => d.Shape.Oid).OrderBy(i => i));

            // Clicking the check box marks Камаз checked; after the next tick its car and track
            // both appear.
            ClickCheckBox(Node("Камаз"));
            Assert.Equal((int)CheckBoxState.Checked, Node("Камаз").StateImageIndex);
            Tick();
            Assert.Equal(new[] { 1, 2, 3 }, Shapes("CCarsLayer").Select(d => d.Shape.Oid).OrderBy(i => i));
            Assert.Equal(new[] { 1, 2, 3 }, Shapes("CTraksLayer").Select(d => d.Shape.Oid).OrderBy(i => i));

            // Unchecking Газель removes its car and track with no tick.
            ClickCheckBox(Node("Газель"));
            Assert.Equal(new[] { 2, 3 }, Shapes("CCarsLayer").Select(d => d.Shape.Oid).OrderBy(i => i));
            Assert.Equal(new[] { 2, 3 }, Shapes("CTraksLayer").Select(d => d.Shape.Oid).OrderBy(i => i));
        }

        [Fact]
        public void NoMoreThanMaxVisibleCarsAreShownCheckingOneMoreUnchecksTheOldest()
        {
            // With a limit of 2 and two cars shown, checking Камаз unchecks Газель, the older of
            // the two, leaving vehicles 2 and 3.
            SetSetting("MaxVisibleCars", 2);
            Connect();
            Tick();
            ClickCheckBox(Node("Камаз"));
            Tick();
            Assert.Equal((int)CheckBoxState.Unchecked, Node("Газель").StateImageIndex);
            Assert.Equal(new[] { 2, 3 }, Shapes("CCarsLayer").Select(d => d.Shape.Oid).OrderBy(i => i));
        }

        [Fact]
        public void TreeKeepsNoMoreThanMaxVisibleCarsOfTheStoredVisibleOnes()
        {
            // With a limit of 1 only Газель of the stored visible vehicles stays checked at
            // connect, and Курьер is left unchecked.
            SetSetting("MaxVisibleCars", 1);
            Connect();
            Tick();
            Assert.Equal((int)CheckBoxState.Checked, Node("Газель").StateImageIndex);
            Assert.Equal((int)CheckBoxState.Unchecked, Node("Курьер").StateImageIndex);
            Assert.Equal(new[] { 1 }, Shapes("CCarsLayer").Select(d => d.Shape.Oid));
        }

        [Fact]
        public void TreeIsBuiltByGroupsWithoutBezGruppyWhenEveryVehicleHasAGroup()
        {
            // Every vehicle of the petrov account has a group, so there's no Без группы node; the
            // group is Checked because its one vehicle is.
            SetSetting("login", "petrov");
            SetSetting("password", "petrov7");
            Connect();
            Assert.Equal(new[] { "Основная" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Форд" }, Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal((int)CheckBoxState.Checked, Tree.Nodes[0].StateImageIndex);
        }

        // ---- 6. Selecting a vehicle ----

        [Fact]
        public void SelectingAVehicleFillsTheInfoPanelAndCentresTheMapOnItsLastPoint()
        {
            Connect();
            Tick();
            // Selecting a vehicle node fills the info panel from its last point and centres the
            // map there.
            Tree.SelectedNode = Node("Газель");
            Application.DoEvents();
            // The panel is found by position: the tab's container, the Информация group, its
            // container, then its first control.
            ribbonElement panel = (ribbonElement)host.Ribbon.TabPages[0].Controls[0].Controls[1].Controls[0].Controls[0];
            // Values use the current culture, so the expected texts are built with the same
            // formats, N01 for speed and N03 for distance.
            Assert.Equal((55m).ToString("N01"), panel.Controls["lbSpeedValue"].Text);
            // The seed's six points of Газель are 0.937 km apart in all.
            Assert.Equal((0.937m).ToString("N03"), panel.Controls["lbProbegValue"].Text);
            // The age ends in seconds, written as с.
            Assert.EndsWith("с.", panel.Controls["lbActualnValue"].Text);
            MapPoint last = GeoTransformation.ToLocal(37.628900, 55.757200);
            Assert.Equal(last.X, host.MapView.CenterX, 6);
            Assert.Equal(last.Y, host.MapView.CenterY, 6);

            // Selecting a group node clears the panel.
            Tree.SelectedNode = Tree.Nodes[0];
            Application.DoEvents();
            Assert.Equal("", panel.Controls["lbSpeedValue"].Text);
        }

        // ---- 7. The timer ----

        [Fact]
        public void TimerReloadsTheVisibleTracksAndNewPointsAppear()
        {
            Connect();
            Tick();
            // Газель has six seed points in the interval.
            Assert.Equal(6, Shapes("CTraksLayer").Single(d => d.Shape.Oid == 1).Shape.Components[0].Points.Count);
            Trak added = AddTrak(1, 55.758400m, 37.631000m, DateTime.UtcNow);
            try
            {
                // A tick while the bridge can't be reached goes on, and the drawn tracks stay.
                WebRequest.DefaultWebProxy = DeadProxy();
                Tick();
                Assert.Equal(6, Shapes("CTraksLayer").Single(d => d.Shape.Oid == 1).Shape.Components[0].Points.Count);
                // With the bridge back, the next tick reads the new point; tracks run newest
                // first, so it is point 0, and the car moves onto it.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + BridgeFixture.Port);
                Tick();
                List<PointF> points = Shapes("CTraksLayer").Single(d => d.Shape.Oid == 1).Shape.Components[0].Points;
                Assert.Equal(7, points.Count);
                Assert.Equal(Local(37.631000m, 55.758400m), points[0]);
                Assert.Equal(Local(37.631000m, 55.758400m), Shapes("CCarsLayer").Single(d => d.Shape.Oid == 1).Shape.Components[0].Points[0]);
            }
            finally
            {
                Delete(added);
            }
        }

        // ---- 8. The layers ----

        [Fact]
        public void LayersDrawCarsAtTheirLastPointAndTracksInTheirColour()
        {
            Connect();
            Tick();
            DrawnShape car = Shapes("CCarsLayer").Single(d => d.Shape.Oid == 1);
            // A car is one single-point component at Газель's last seed point; its marker carries
            // CarImage 1's bytes.
            Assert.Equal(Local(37.628900m, 55.757200m), car.Shape.Components.Single().Points.Single());
            Assert.Equal(db.CarImage.GetById(1).Image, car.Marker.Raster.Data);
            DrawnShape track = Shapes("CTraksLayer").Single(d => d.Shape.Oid == 1);
            // A track is one line component in the vehicle's colour and thickness from the seed:
            // red and 3 for Газель, blue for Курьер.
            Assert.Equal(ComponentDimension.ComponentDimensionLine, track.Shape.Components.Single().Dimension);
            Assert.Equal(Color.Red.ToArgb(), track.Line.Color.ToArgb());
            Assert.Equal(3, track.Line.Width);
            Assert.Equal(Color.Blue.ToArgb(), Shapes("CTraksLayer").Single(d => d.Shape.Oid == 3).Line.Color.ToArgb());
        }

        [Fact]
        public void CursorsRedSymbolsAreRed()
        {
            Connect();
            Tick();
            // Both layers' cursors for vehicle 1 use a red fill and border; the cars layer's
            // cursor has a red line as well.
            foreach (ILayer layer in host.MapView.Layers)
            {
                IPluginShapeCursor cursor = ((IPluginShapeLayer)layer).QueryShapeById(1);
                SimpleFillSymbol fill = (SimpleFillSymbol)ComWrap.Unwrap(cursor.FillSymbol);
                Assert.Equal(Color.Red.ToArgb(), fill.Foreground.ToArgb());
                Assert.Equal(Color.Red.ToArgb(), fill.Border.Color.ToArgb());
            }
            IPluginShapeCursor cars = ((IPluginShapeLayer)host.MapView.Layers[1]).QueryShapeById(1);
            Assert.Equal(Color.Red.ToArgb(), ((SimpleLineSymbol)ComWrap.Unwrap(cars.LineSymbol)).Color.ToArgb());
        }

        [Fact]
        public void ClickOnACarOrATrackShowsItsPopup()
        {
            Connect();
            // Before the first tick no car has a point to stand on.
            Assert.Empty(ShapesById(host.MapView.Layers[1], 1));
            Tick();
            // A query by id yields that vehicle alone.
            foreach (ILayer layer in host.MapView.Layers)
                Assert.Equal(new[] { 1 }, ShapesById(layer, 1));
            // Refresh draws the layers so Drawn holds each shape with its pixel bounds; a click on
            // the middle of the car's marker opens the popup.
            host.MapView.Refresh();
            DrawnShape car = host.MapView.Drawn.Single(d => d.Marker != null && d.Shape.Oid == 1);
            host.MapView.ClickAt(new Point(car.Bounds.X + car.Bounds.Width / 2, car.Bounds.Y + car.Bounds.Height / 2));
            Assert.True(host.MapView.Popup.Visible);
            // Seven lines in the popup; numbers come from decimal ToString in the current culture,
            // so the expected texts are built the same way.
            string[] lines = host.MapView.Popup.Text.Split('\n');
            Assert.Equal("Газель", lines[0]);
            Assert.Equal("Госномер: А123ВС77", lines[1]);
            Assert.Equal("Скорость: " + 55.00m + " км/ч", lines[2]);
            Assert.Equal("Зажигание: Включено", lines[3]);
            Assert.StartsWith("Время: ", lines[4]);
            // The age is optional days, then optional two-digit hours and minutes, then two-digit
            // seconds.
            Assert.Matches("^Актуальность: (\\d+ дней )?(\\d\\dч\\.)?(\\d\\dм\\.)?\\d\\dс\\.$", lines[5]);
            Assert.Equal("Координаты: " + 55.757200m + "," + 37.628900m, lines[6]);

            // The middle of the blue track of Курьер.
            DrawnShape track = host.MapView.Drawn.Single(d => d.Line != null && d.Shape.Oid == 3);
            // ToDevice turns the track's map point into window pixels, and rounding gives a click
            // on the line.
            PointF p = host.MapView.ToDevice(track.Shape.Components[0].Points[3]);
            host.MapView.ClickAt(Point.Round(p));
            Assert.StartsWith("Курьер\n", host.MapView.Popup.Text);
            Assert.Contains("Координаты: " + 55.751000m + "," + 37.645500m, host.MapView.Popup.Text);

            // A click on empty map near the corner hides the popup.
            host.MapView.ClickAt(new Point(2, 2));
            Assert.False(host.MapView.Popup.Visible);
        }

        [Fact]
        public void AgeOfADayOrMoreIsWrittenWithItsDays()
        {
            Connect();
            Tick();
            // The node's Tag is the UserDevice2 read by the tree and both layers, so giving its
            // _traks one point 3 days 2 hours 7 minutes old changes the age everywhere.
            UserDevice2 gazel = (UserDevice2)Node("Газель").Tag;
            Trak old = db.Trak.NewInstance();
            old.DeviceId = 1;
            old.Dat1 = DateTime.UtcNow.AddDays(-3).AddHours(-2).AddMinutes(-7);
            gazel._traks.Clear();
            gazel._traks.Add(old);
            // Escaped for Regex: the dots are literal, and the seconds depend on run time, so \d\d
            // matches them.
            string age = "3 дней 02ч\\.07м\\.\\d\\dс\\.";
            Assert.Matches("^" + age + "$", gazel.extActualn);
            foreach (ILayer layer in host.MapView.Layers)
                Assert.Matches("Актуальность: " + age + "\n", MapView.HtmlToText(((IPluginShapeLayer)layer).QueryShapeById(1).ShapeInfo));
        }

        // ---- 9. Vehicle properties ----

        [Fact]
        public void PropertiesDialogSavesBothRowsThroughTheBridgeAndTheMapShowsTheChange()
        {
            // A 24×24 red PNG is stored as a new CarImage for the chooser to offer; the current
            // UserDevice row and Device comment are read first so finally can restore them.
            Bitmap red = new Bitmap(24, 24);
            using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
            MemoryStream png = new MemoryStream();
            red.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            CarImage image = db.CarImage.NewInstance();
            image.Name = "Красная";
            image.Image = png.ToArray();
            image.Save2();
            UserDevice before = db.UserDevice.GetObjectListByExpr(x => x.UserId == 1 && x.DeviceId == 1).Single();
            string comment = db.Device.GetById(1).Comment;
            try
            {
                Connect();
                Tick();
                TreeNode node = Node("Газель");
                // A right click (0x0204 down, 0x0205 up) on the node comes first, as a user's
                // would; item 0 of its context menu then opens the properties dialog.
                MouseClick(0x0204, 0x0205, node.Bounds.Left + 5, node.Bounds.Top + node.Bounds.Height / 2);
                // Answers in order: the properties dialog sets comment, colour and thickness, then
                // btnCarImage opens the chooser, which takes the second answer and picks the new
                // image by its Tag id; the properties OK runs only after the chooser closes.
                WithDialogs(() => node.ContextMenuStrip.Items[0].PerformClick(),
                    f =>
                    {
                        f.Controls.Find("tbComment", true)[0].Text = "Газель-2";
                        f.Controls.Find("btnTrackColor", true)[0].BackColor = Color.Lime;
                        ((NumericUpDown)f.Controls.Find("nudTrackThickness", true)[0]).Value = 5;
                        ((Button)f.Controls.Find("btnCarImage", true)[0]).PerformClick();
                        ((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
                    },
                    f =>
                    {
                        PictureBox pb = f.Controls.Find("panel1", true)[0].Controls.OfType<PictureBox>().Single(p => (int)p.Tag == image.id);
                        Call(pb, typeof(Control), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                        ((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
                    });

                CDatabaseLantania fresh = new CDatabaseLantania();
                UserDevice saved = fresh.UserDevice.GetObjectListByExpr(x => x.UserId == 1 && x.DeviceId == 1).Single();
                // Lime is stored as lowercase hex without alpha.
                Assert.Equal("00ff00", saved.TrackColor);
                Assert.Equal(5, saved.TrackThickness);
                Assert.Equal(image.id, saved.CarImageId);
                Assert.Equal("Газель-2", fresh.Device.GetById(1).Comment);

                // The map shows the new colour, width and image with no further tick.
                DrawnShape track = Shapes("CTraksLayer").Single(d => d.Shape.Oid == 1);
                Assert.Equal(Color.Lime.ToArgb(), track.Line.Color.ToArgb());
                Assert.Equal(5, track.Line.Width);
                Assert.Equal(image.Image, Shapes("CCarsLayer").Single(d => d.Shape.Oid == 1).Marker.Raster.Data);
            }
            finally
            {
                // A new CDatabaseLantania reads the current row rather than a cached copy, and its
                // saved values are put back.
                UserDevice ud = new CDatabaseLantania().UserDevice.GetObjectListByExpr(x => x.UserId == 1 && x.DeviceId == 1).Single();
                ud.TrackColor = before.TrackColor;
                ud.TrackThickness = before.TrackThickness;
                ud.CarImageId = before.CarImageId;
                ud.Save2();
                Device device = new CDatabaseLantania().Device.GetById(1);
                device.Comment = comment;
                device.Save2();
                Delete(image);
            }
        }

        // ---- 10. Disconnect ----

        [Fact]
        public void DisconnectStopsTheTimerAndBothLayersLeaveTheMap()
        {
            Connect();
            Tick();
            // Disconnecting stops the timer, removes both layers with their shapes and puts the
            // button states back as before connecting.
            host.Command("Разорвать").Invoke();
            Assert.False(PageTimer.Enabled);
            Assert.Empty(host.MapView.Layers);
            Assert.Empty(host.MapView.QueryShapes());
            Assert.True(host.Command("Установить").Button.Enabled);
            Assert.False(host.Command("Разорвать").Button.Enabled);
        }

        // ---- UpdateTraks: bounds and merge ----

        [Fact]
        public void UpdateTraksLoadsTheIntervalKeepsBoundsAndMergesNewerPoints()
        {
            Connect();
            // A vehicle node's Tag is its UserDevice2, whose tracks can be loaded here without the
            // timer.
            UserDevice2 gazel = (UserDevice2)Node("Газель").Tag;
            UserDevice2 kamaz = (UserDevice2)Node("Камаз").Tag;
            // No point yet: no bounds, so the tracks layer skips it.
            Assert.Null(gazel.grymMin);
            // UpdateTraks loads the interval's six points for Газель and sets the box: grymMin at
            // the smallest longitude and latitude, grymMax at the largest.
            gazel.UpdateTraks();
            Assert.Equal(6, gazel.traks.Count);
            Assert.Equal(Local(37.618400m, 55.751200m), Local(gazel.grymMin));
            Assert.Equal(Local(37.628900m, 55.757200m), Local(gazel.grymMax));

            // A point at 55.76, 37.61 lies west and north of the seed box.
            Trak added = AddTrak(1, 55.760000m, 37.610000m, DateTime.UtcNow);
            try
            {
                gazel.UpdateTraks();
                Assert.Equal(7, gazel.traks.Count);
                // The merged point comes first, and the list stays strictly newest first.
                Assert.Equal(added.Dat1, gazel.traks[0].Dat1);
                Assert.True(gazel.traks.Zip(gazel.traks.Skip(1), (a, b) => a.Dat1 > b.Dat1).All(x => x));
                // The new point widens the box west and north.
                Assert.Equal(Local(37.610000m, 55.751200m), Local(gazel.grymMin));
                Assert.Equal(Local(37.628900m, 55.760000m), Local(gazel.grymMax));
                // A further call adds nothing: points already held are not added again.
                gazel.UpdateTraks();
                Assert.Equal(7, gazel.traks.Count);
            }
            finally
            {
                Delete(added);
            }

            // Nothing within the interval: the last point of the device stands in.
            SetSetting("IntervalMinute", 5);
            // IntervalMinute is read on this call with no reconnect; Камаз has nothing in 5
            // minutes, so traks holds only its last point, and grymLastPoint sits there.
            kamaz.UpdateTraks();
            Assert.Equal(Local(37.610600m, 55.766100m), Local(kamaz.grymLastPoint));
            Assert.Single(kamaz.traks);
        }
    }
}
