/*
 * Ribbon button that only shows a native message box when clicked. Its placement is a short
 * "group:order" string rather than placement XML.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymPluginsLantania
{
    // ReSharper disable once ClassNeverInstantiated.Global
    class ButtonEvents : ButtonBase
    {
        [DllImport("user32.dll")]
        private static extern int MessageBox(int HWnd,
           string Text,
           string Caption,
           int Type);
        public override object get_Property(string PropertyName)
        {
            // Only the button-style key is answered; other names give null.
            if (PropertyName == "Grym.ButtonStyle")
                return GrymCore.GrymControlStyle.GrymControlStyleButton;

            return null;
        }

        public override void OnCommand()
        {
            // Owner handle 0 and type 0 give an unowned box with one OK button, and the call
            // blocks until the box is closed.
            MessageBox(0, "Тест", "Events", 0);
        }

        public override void set_Property(string PropertyName, object Value)
        {
        }

        public override string Caption
        {
            get { return "События"; }
        }

        public override string Description
        {
            get { return "my button description"; }
        }

        public override string PlacementCode
        {
            get { return "1Monitoring.Tab1.Group1:2"; }

        }

        public override string Tag
        {
            get { return "Monitoring.Tab1.Group1.ButtonEvents"; }
        }
    }
}
