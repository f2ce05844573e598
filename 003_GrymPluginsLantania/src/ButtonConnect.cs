/*
 * Checkbox-style ribbon button that starts a server connection through the devices page. OnCommand
 * disables the button, adds the devices page to the frame if it is absent, activates the page and
 * calls Connect on it. On success it enables the disconnect button held on the shared ribbon; on
 * failure it re-enables itself. Terminate releases the icon raster made in the constructor.
 */
using GrymCore;
using GrymPluginsLantania.Properties;

namespace GrymPluginsLantania
{
    // ReSharper disable once ClassNeverInstantiated.Global
    class ButtonConnect : ButtonBase
    {

        readonly IRaster _mIcon;
        bool _mIsEnabled;

        public ButtonConnect()
        {
            _mIsEnabled = false;
            // Needs LantaniaPlugin.pHeadHandler and its base view to exist already, because the
            // raster factory is taken from there.
            _mIcon = LantaniaPlugin.pHeadHandler.pBaseView.Factory.CreateRasterFromMemory(Resources.network);
            Enable();
        }

        public void Disable()
        {
            _mIsEnabled = false;
        }
        public void Enable()
        {
            _mIsEnabled = true;
        }

        public override object get_Property(string PropertyName)
        {
            if (PropertyName == "Grym.ButtonStyle")
                return GrymControlStyle.GrymControlStyleCheckBox;

            return null;
        }

        public override void OnCommand()
        {
            Disable();

            // get_Page serves as an existence test: if the lookup throws, the page is taken as
            // absent and added, and the catch swallows any exception from it.
            try
            {
                LantaniaPlugin.pHeadHandler.pBaseView.Frame.CustomPageCollection.get_Page(typeof (DevisesPageControl).Name);
            }
            catch
            {
                LantaniaPlugin.pHeadHandler.pBaseView.Frame.CustomPageCollection.AddPage(LantaniaPlugin.pHeadHandler.DevisesPage);
            }


            LantaniaPlugin.pHeadHandler.pBaseView.Frame.CustomPageCollection.ActivatePage(LantaniaPlugin.pHeadHandler.DevisesPage);
            if ((LantaniaPlugin.pHeadHandler.DevisesPage as DevisesPageControl).Connect())
                LantaniaPlugin.pHeadHandler.ribbon.m_buttondisconnect.Enable();
            else
                Enable();
        }

        public override void set_Property(string PropertyName, object Value)
        {
        }

        public override string Caption
        {
            get { return "Установить"; }
        }

        /// <summary>
        /// Checked always reports false, so the checkbox style never shows a ticked state.
        /// </summary>
        public override bool Checked
        {
            get { return false; }
        }

        
        public override string Description
        {
            get { return "Установить подключение с сервером"; }
        }

        public override bool Enabled
        {
            get { return _mIsEnabled; }
        }

        public override object Icon
        {
            get { return _mIcon; }
        }

        public override string PlacementCode
        {
            get
            {
                // set excact position on placement dialog of base view
                return "<control_pos> <size min_width=\"120\" max_width=\"400\" height_in_rows=\"1\" /><position column_id=\"100MyColumn\" row_id=\"100MyRow\" order_in_row=\"1\"/></control_pos>";
            }
        }

        public override string Tag
        {
            get { return "Monitoring.Tab1.Group5.ButtonConnect"; }
        }

        public void Terminate()
        {
            // ReleaseComObject returns the remaining reference count, so the loop repeats until it
            // reaches zero; the icon must not be used after this.
            do { } while (System.Runtime.InteropServices.Marshal.ReleaseComObject((object)_mIcon) > 0);
        }
    }
}
