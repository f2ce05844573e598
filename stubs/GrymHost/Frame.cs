// Stands in for the map program's root object (Grym), its base view (IBaseViewThread) and the base
// view's frame (BaseViewFrame): the ribbon bar with its tabs and groups, where command controls
// become buttons (caption, icon, enabled as IControlState says, OnCommand on a click) and container
// controls embed their InternalControl; the custom page collection, whose pages are shown in the
// window's side panel; and the map. Every object handed to the plug-in goes out through ComWrap.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GrymCore;
using IContainerControl = GrymCore.IContainerControl;

namespace GrymHost
{
    public class Root : Grym
    {
    }

    public class BaseView : IBaseViewThread
    {
        readonly HostForm _form;
        public BaseView(HostForm form) { _form = form; }

        public IGrymObjectFactory Factory { get { return ComWrap.Wrap<IGrymObjectFactory>(new ObjectFactory()); } }
        public BaseViewFrame Frame { get { return ComWrap.Wrap<BaseViewFrame>(new Frame(_form)); } }
    }

    public class Frame : BaseViewFrame
    {
        readonly HostForm _form;
        public Frame(HostForm form) { _form = form; }

        public IMap Map { get { return ComWrap.Wrap<IMap>(new Map(_form.MapView)); } }
        public IRibbonBar MainRibbonBar { get { return ComWrap.Wrap<IRibbonBar>(new RibbonBar(_form)); } }
        public ICustomPageCollection CustomPageCollection { get { return ComWrap.Wrap<ICustomPageCollection>(new CustomPageCollection(_form)); } }
    }

    public class RibbonBar : IRibbonBar
    {
        readonly HostForm _form;
        public RibbonBar(HostForm form) { _form = form; }

        public IRibbonTab CreateTab(string bsTag, string bsPlacementCode, string bsCaption)
        {
            TabPage page = new TabPage(bsCaption) { Name = bsTag, BackColor = SystemColors.Control };
            page.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false });
            _form.Ribbon.TabPages.Add(page);
            return ComWrap.Wrap<IRibbonTab>(new RibbonTab(_form, page));
        }
    }

    public class RibbonTab : IRibbonTab
    {
        readonly HostForm _form;
        readonly TabPage _page;
        public RibbonTab(HostForm form, TabPage page) { _form = form; _page = page; }

        public object CreateGroup(RibbonGroupType nType, string bsTag, string bsPlacementCode, string bsCaption)
        {
            GroupBox box = new GroupBox { Text = bsCaption, Name = bsTag, Size = new Size(60, 110) };
            FlowLayoutPanel panel = new FlowLayoutPanel
            {
                Location = new Point(6, 18), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink,
                FlowDirection = FlowDirection.TopDown, WrapContents = false
            };
            box.Controls.Add(panel);
            _page.Controls[0].Controls.Add(box);
            return ComWrap.Wrap<object>(new RibbonGroup(_form, box, panel));
        }
    }

    /// <summary>
    /// One ribbon group (IControlSet).
    /// </summary>
    public class RibbonGroup : IControlSet
    {
        readonly HostForm _form;
        public readonly GroupBox Box;
        readonly FlowLayoutPanel _panel;
        public RibbonGroup(HostForm form, GroupBox box, FlowLayoutPanel panel) { _form = form; Box = box; _panel = panel; }

        public void AddControl(object pCtl)
        {
            object ctl = ComWrap.Unwrap(pCtl);
            IContainerControl container = ctl as IContainerControl;
            if (container != null)
            {
                _panel.Controls.Add((Control)ComWrap.Unwrap(container.InternalControl));
            }
            else
            {
                RibbonCommand command = new RibbonCommand(_form, ctl);
                _panel.Controls.Add(command.Button);
                _form.Commands.Add(command);
            }
            Size size = _panel.PreferredSize;
            Box.Size = new Size(Math.Max(Box.Width, size.Width + 12), Math.Max(Box.Height, size.Height + 24));
        }
    }

    /// <summary>
    /// A command control shown as a button.
    /// </summary>
    public class RibbonCommand
    {
        readonly HostForm _form;
        public readonly object Control;
        public readonly Button Button;

        public RibbonCommand(HostForm form, object control)
        {
            _form = form;
            Control = control;
            IControlAppearance look = control as IControlAppearance;
            Button = new Button
            {
                Text = look == null ? "" : look.Caption, AutoSize = true, MinimumSize = new Size(110, 0),
                TextImageRelation = TextImageRelation.ImageBeforeText, ImageAlign = ContentAlignment.MiddleLeft
            };
            if (look != null)
            {
                Raster icon = ComWrap.Unwrap(look.Icon) as Raster;
                if (icon != null) Button.Image = new Bitmap(icon.Bitmap, 24, 24);
                new ToolTip().SetToolTip(Button, look.Description);
            }
            Button.Click += delegate { Invoke(); };
            Refresh();
        }

        public string Caption { get { return Button.Text; } }

        /// <summary>
        /// What a click on the button does: the control's OnCommand, then every control's state
        /// is asked again.
        /// </summary>
        public void Invoke()
        {
            ICommandAction action = Control as ICommandAction;
            if (action != null) action.OnCommand();
            _form.RefreshCommands();
        }

        public void Refresh()
        {
            IControlState state = Control as IControlState;
            Button.Enabled = state == null || state.Enabled;
        }
    }

    public class CustomPageCollection : ICustomPageCollection
    {
        readonly HostForm _form;
        public CustomPageCollection(HostForm form) { _form = form; }

        public ICustomPage get_Page(string bsTag)
        {
            ICustomPage page = _form.Pages.FirstOrDefault(p => p.Tag == bsTag);
            if (page == null) throw new ArgumentException("No custom page with the tag " + bsTag);
            return page;
        }

        public void AddPage(ICustomPage pPage)
        {
            _form.Pages.Add((ICustomPage)ComWrap.Unwrap(pPage));
        }

        public void ActivatePage(ICustomPage pPage)
        {
            _form.ShowPage((ICustomPage)ComWrap.Unwrap(pPage));
        }
    }
}
