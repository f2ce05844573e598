// Stands in for the map program's main window: a menu with the plug-in's options and its
// description, the ribbon (one tab page per tab the plug-in creates), the side panel for custom
// pages and the map window. It loads a plug-in the way the program does: XMLInfo for its name and
// description, Initialize with the root and the base view, OptionDialog from the menu, Terminate
// when the window closes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GrymCore;

namespace GrymHost
{
    public class HostForm : Form
    {
        public readonly TabControl Ribbon = new TabControl();
        public readonly MapView MapView = new MapView();
        public readonly Panel SidePanel = new Panel();
        public readonly Label PageCaption = new Label();
        public readonly ToolStripStatusLabel Status = new ToolStripStatusLabel();
        public readonly List<RibbonCommand> Commands = new List<RibbonCommand>();
        public readonly List<ICustomPage> Pages = new List<ICustomPage>();
        public ICustomPage ActivePage;
        public string PluginName = "", PluginDescription = "";

        object _plugin;
        readonly Timer _stateTimer = new Timer { Interval = 250 };

        public HostForm()
        {
            Text = "Карта (стенд)";
            Size = new Size(1150, 780);
            StartPosition = FormStartPosition.CenterScreen;

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem modules = new ToolStripMenuItem("Модули");
            modules.DropDownItems.Add("Настройки модуля...", null, delegate { ShowOptions(); });
            modules.DropDownItems.Add("О модуле...", null, delegate
            {
                MessageBox.Show(this, PluginName + "\n\n" + PluginDescription, "О модуле");
            });
            menu.Items.Add(modules);

            Ribbon.Dock = DockStyle.Top;
            Ribbon.Height = 150;

            SidePanel.Dock = DockStyle.Left;
            SidePanel.Width = 260;
            SidePanel.Visible = false;
            PageCaption.Dock = DockStyle.Top;
            PageCaption.Height = 22;
            PageCaption.TextAlign = ContentAlignment.MiddleLeft;
            PageCaption.BackColor = SystemColors.ControlDark;
            PageCaption.ForeColor = Color.White;
            SidePanel.Controls.Add(PageCaption);

            MapView.Dock = DockStyle.Fill;
            StatusStrip status = new StatusStrip();
            status.Items.Add(Status);

            Controls.Add(MapView);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(SidePanel);
            Controls.Add(Ribbon);
            Controls.Add(menu);
            Controls.Add(status);
            MainMenuStrip = menu;

            // The program asks the controls for their state while it idles.
            _stateTimer.Tick += delegate { RefreshCommands(); };
        }

        /// <summary>
        /// Loads the plug-in: reads its XMLInfo, then calls Initialize with the root and base view.
        /// </summary>
        public void LoadPlugin(object plugin)
        {
            _plugin = plugin;
            IGrymPluginInfo info = plugin as IGrymPluginInfo;
            if (info != null)
            {
                XElement x = XElement.Parse(info.XMLInfo);
                PluginName = ((string)x.Element("name") ?? "").Trim();
                PluginDescription = string.Join(" ", ((string)x.Element("description") ?? "")
                    .Split(new[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                Text = "Карта (стенд) — " + PluginName;
                Status.Text = PluginDescription;
            }
            ((IGrymPlugin)plugin).Initialize(ComWrap.Wrap<Grym>(new Root()), ComWrap.Wrap<IBaseViewThread>(new BaseView(this)));
            RefreshCommands();
            _stateTimer.Start();
        }

        /// <summary>
        /// The menu's options entry: the plug-in's own dialog. Returns what OptionDialog returned.
        /// </summary>
        public bool ShowOptions()
        {
            IGrymPluginOptions options = _plugin as IGrymPluginOptions;
            return options != null && options.OptionDialog();
        }

        public RibbonCommand Command(string caption)
        {
            return Commands.First(c => c.Caption == caption);
        }

        public void RefreshCommands()
        {
            foreach (RibbonCommand c in Commands) c.Refresh();
        }

        public void ShowPage(ICustomPage page)
        {
            Control c = (Control)ComWrap.Unwrap(page.Control);
            foreach (Control old in SidePanel.Controls.Cast<Control>().Where(o => o != PageCaption).ToList())
                SidePanel.Controls.Remove(old);
            c.Dock = DockStyle.Fill;
            SidePanel.Controls.Add(c);
            c.BringToFront();
            PageCaption.Text = " " + page.Caption;
            SidePanel.Visible = true;
            ActivePage = page;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _stateTimer.Stop();
            // The map stops drawing before the plug-in lets go of what its layers use.
            MapView.Layers.Clear();
            IGrymPlugin plugin = _plugin as IGrymPlugin;
            _plugin = null;
            if (plugin != null) plugin.Terminate();
            base.OnFormClosed(e);
        }
    }
}
