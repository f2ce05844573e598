/*
 * Builds the plugin's ribbon tab in the host frame. The tab gets a "Связь" group holding the
 * connect and disconnect buttons and an "Информация" group holding an axWrapper control. Once the
 * controls are added, the COM references to the groups and the tab are released. The properties
 * expose the wrapped controls by casting their InternalControl.
 */
using GrymCore;
using System;
using System.Runtime.InteropServices;

namespace GrymPluginsLantania
{
    class mRibbon
    {
        [DllImport("user32.dll")]
        private static extern int MessageBox(int HWnd, string Text, string Caption, int Type);
        public ButtonConnect m_buttonconnect;
        public ButtonDisconnect m_buttondisconnect;
        private IContainerControl m_editfueltotal;
        private IContainerControl m_axwrapper;

        public mRibbon()
        {
        }

        /// <summary>
        /// Needs LantaniaPlugin.pHeadHandler with a frame. Each call creates a new tab with new
        /// controls.
        /// </summary>
        public bool CreateRibbon()
        {
            IRibbonTab ribbonTab = LantaniaPlugin.pHeadHandler.pFrame.MainRibbonBar.CreateTab("Monitoring", "3333Monitoring", "LANTANIA.RU");

            // The third argument ("1:1", "2:1") is the group's placement code, passed to the host
            // as it stands.
            IControlSet cs_connect = (IControlSet)ribbonTab.CreateGroup(RibbonGroupType.RibbonGroupTypeSimple, "Monitoring.Tab1.Group1", "1:1", "Связь");
            IControlSet cs_info = (IControlSet)ribbonTab.CreateGroup(RibbonGroupType.RibbonGroupTypeSimple, "Monitoring.Tab1.Group2", "2:1", "Информация");

            this.m_axwrapper = new axWrapper();

            cs_info.AddControl(m_axwrapper);

            this.m_buttonconnect = new ButtonConnect();
            cs_connect.AddControl(this.m_buttonconnect);

            this.m_buttondisconnect = new ButtonDisconnect();
            cs_connect.AddControl(this.m_buttondisconnect);

            while (Marshal.ReleaseComObject(cs_connect) > 0) { };
            while (Marshal.ReleaseComObject(cs_info) > 0) { };

            while (Marshal.ReleaseComObject(ribbonTab) > 0) { };

            return true;
        }

        /// <summary>
        /// Only valid after CreateRibbon; before that both button fields are null.
        /// </summary>
        public void Terminate()
        {
            m_buttonconnect.Terminate();
            m_buttondisconnect.Terminate();
        }

        private void Test()
        {

        }

        /// <summary>
        /// Casts the axWrapper's internal control to ribbonElement; an exception is thrown if it is
        /// some other type.
        /// </summary>
        public ribbonElement reInfoPanel
        {
            get
            {
                return (ribbonElement)this.m_axwrapper.InternalControl;
            }
        }

        public IGrymControlEditTextHolder lbFuelTotal
        {
            get
            {
                return (IGrymControlEditTextHolder)this.m_editfueltotal.InternalControl;
            }
        }
    }

}
