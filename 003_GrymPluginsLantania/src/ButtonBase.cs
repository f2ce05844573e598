/*
 * Supplies ribbon buttons for the Grym host. ButtonBase answers every command, appearance,
 * placement and property query with fixed defaults through virtual members, and each subclass
 * overrides only what differs. ButtonHistory changes the texts and placement and shows a message
 * box when pressed. ButtonDisconnect starts disabled with a gray network icon, and its Enabled
 * follows a private flag that Enable and Disable set. Pressing it disables itself, disconnects the
 * devices page and enables the ribbon's connect button. Its Terminate releases the icon, so it
 * must be the last use of the button.
 */
using System;
using System.Runtime.InteropServices;
using GrymCore;
using System.Windows.Forms;

namespace GrymPluginsLantania
{
    class ButtonBase : ICommandAccelerator, ICommandAction, ICommandState, IControlAppearance, IControlPlacement, IControlState, IPropertySet
    {
        #region ICommandAccelerator Members
        public int Accelerator
        {
            get { return 0; }
        }

        #endregion

        #region ICommandAction Members

        /// <summary>
        /// Declares the Win32 MessageBox from user32.dll. A handle of 0 gives the box no owner
        /// window, and type 0 shows just an OK button.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MessageBox")]
        private static extern int MessageBox(int HWnd, string Text, string Caption, int Type);
        /// <summary>
        /// The default press handler shows a modal message box, which blocks the calling thread
        /// until the user closes it.
        /// </summary>
        public virtual void OnCommand()
        {
            MessageBox(0, "Тест", "ATPM", 0);
        }

        #endregion

        #region ICommandState Members

        public virtual bool Available
        {
            get { return true; }
        }

        public virtual bool Checked
        {
            get { return false; }
        }

        #endregion

        #region IControlAppearance Members

        public virtual string Caption
        {
            get { return "-Caption-"; }
        }

        public virtual string Description
        {
            get { return "-Description-"; }
        }

        public virtual object Icon
        {
            get { return null; }
        }

        #endregion

        #region IControlPlacement Members

        public virtual string PlacementCode
        {
            // A flat placement string, unlike the XML control_pos blocks that the subclasses
            // return.
            get { return "3333Monitoring.Tab1:1"; }
        }
        #endregion

        #region IControlState Members

        public virtual bool Enabled
        {
            get { return true; }
        }

        #endregion

        #region IPropertySet Members

        /// <summary>
        /// Answers only the Grym.ButtonStyle key, with the command-action style; any other name
        /// gives null. Subclasses override this to change the style.
        /// </summary>
        public virtual Object get_Property(string PropertyName)
        {
            if (PropertyName == "Grym.ButtonStyle") return GrymControlStyle.CtsCommandAction;
            return null;
        }

        /// <summary>
        /// Writes are accepted and ignored, so get_Property results never change.
        /// </summary>
        public virtual void set_Property(string PropertyName, Object Value)
        {
        }

        #endregion

        #region Base example parameters

        /// <summary>
        /// Ignores bsType and returns 0 for every type.
        /// </summary>
        public virtual int get_DefaultBitmap(string bsType)
        {
            return 0;
        }

        public virtual string GroupName
        {
            get { return "GR001"; }
        }

        public virtual string ImageName
        {
            get { return ""; }
        }

        public virtual int Position
        {
            get { return 1; }
        }

        public virtual int Priority
        {
            get { return 10; }
        }

        public virtual string Tag
        {
            get { return "Monitoring.Button11"; }
        }

        public virtual string Title
        {
            get { return "-Title-"; }
        }
        #endregion
    }

    class ButtonHistory : ButtonBase
    {
        #region Base example parameters


        public override string Caption
        {
            get { return "История"; }
        }

        public override string Description
        {
            get { return "my button description"; }
        }

        public override string PlacementCode
        {
            get
            {
                // Places the button at order 1 in row 100MyRow of column 100MyColumn, between 120
                // and 400 wide and one row high. ButtonDisconnect uses the same column with row
                // 200MyRow.
                return "<control_pos>"
                     + " <size min_width=\"120\" max_width=\"400\" height_in_rows=\"1\" />"
                     + "<position column_id=\"100MyColumn\" row_id=\"100MyRow\" order_in_row=\"1\"/></control_pos>";
            }
        }

        public override string Tag
        {
            get { return "Monitoring.Tab1.Group1.ButtonHistory"; }
        }
        #endregion

        #region IPropertySet Members

        /// <summary>
        /// A private copy of the same import, because the base class's declaration is private and
        /// cannot be seen here.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "MessageBox")]
        private static extern int MessageBox(int HWnd, string Text, string Caption, int Type);
        public override Object get_Property(string PropertyName)
        {
            if (PropertyName == "Grym.ButtonStyle") return GrymControlStyle.CtsCommandAction;
            return null;
        }

        public override void set_Property(string PropertyName, Object Value)
        {
        }
        #endregion


        /// <summary>
        /// Обработчик нажатия
        /// </summary>
        public override void OnCommand() 
        {
            // Shows the same text as the base handler but with its own caption, so the two
            // handlers can be told apart.
            MessageBox(0, "Тест", "History", 0);
        }
    }

    class ButtonDisconnect : ButtonBase
    {
        /// <summary>
        /// A gray network raster that the constructor creates once and Icon hands out; Terminate
        /// releases it.
        /// </summary>
        IRaster m_icon;
        /// <summary>
        /// Backs Enabled. It stays false until Enable is called, so the button starts greyed out.
        /// </summary>
        bool m_isEnabled;

        [DllImport("user32.dll", EntryPoint = "MessageBox")]
        private static extern int MessageBox(int HWnd, string Text, string Caption, int Type);

        #region IPropertySet Members
        public override Object get_Property(string PropertyName)
        {
            // Returns the command-state style instead of the base class's command-action style;
            // the key lookup is otherwise the same.
            if (PropertyName == "Grym.ButtonStyle") return GrymControlStyle.CtsCommandState;
            return null;
        }

        public override void set_Property(string PropertyName, Object Value)
        {
        }
        #endregion

        public ButtonDisconnect()
        {
            // Reads the host factory through the static handler. The button can therefore only be
            // built after LantaniaPlugin.Initialize has set pHeadHandler; before that, this line
            // throws NullReferenceException.
            m_icon = LantaniaPlugin.pHeadHandler.pBaseView.Factory.CreateRasterFromMemory(Properties.Resources.network_gray);
            m_isEnabled = false;
        }
        // enable
        public void Enable() { m_isEnabled = true; } 
        // disable
        public void Disable() { m_isEnabled = false; } 
        // обработчик команды
        public override void OnCommand() 
        {
            // Disables itself before disconnecting, so the button already reports Enabled false
            // while DisConnect runs. The as cast yields null, and the call throws, if DevisesPage
            // is not a DevisesPageControl.
            Disable();
            (LantaniaPlugin.pHeadHandler.DevisesPage as DevisesPageControl).DisConnect();
            // Re-enables the ribbon's connect button so the user can connect again after this
            // press.
            LantaniaPlugin.pHeadHandler.ribbon.m_buttonconnect.Enable();
        }

        #region Table Parameters

        public override bool Checked
        {
            get { return false; }
        }

        public override object Icon
        {
            get { return m_icon; }
        }

        public override string Caption
        {
            get { return "Разорвать"; }
        }

        public override string Description
        {
            get { return "Отключится от сервера"; }
        }

        public override string PlacementCode
        {
            get
            {
                return "<control_pos>"
                     + " <size min_width=\"120\" max_width=\"400\" height_in_rows=\"1\" />"
                     + "<position column_id=\"100MyColumn\" row_id=\"200MyRow\" order_in_row=\"1\"/></control_pos>";
            }
        }

        public override string Tag
        {
            get { return "Monitoring.Tab1.Group5.ButtonDisconnect"; }
        }

        public override bool Enabled
        {
            get { return m_isEnabled; }
        }
        #endregion

        public void Terminate()
        {
            // ReleaseComObject returns the wrapper's remaining reference count, so the loop
            // repeats until it reaches 0 and the wrapper lets go of the raster. Call Terminate
            // only after the host has stopped reading Icon.
            while (Marshal.ReleaseComObject(this.m_icon) > 0) { }
        }
    }
}
