/*
 * Defines a ribbon button whose click only shows a native Windows message box. It reports plain
 * button style to the host through get_Property, ignores property writes, and returns fixed
 * caption, description, placement XML and tag strings.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymPluginsLantania
{
    // ReSharper disable once ClassNeverInstantiated.Global
    class ButtonCarList : ButtonBase
    {

        /// <summary>
        /// P/Invoke into user32 MessageBox. OnCommand passes 0 as the window handle and as the
        /// type, so the box has no owner and a single OK button.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int MessageBox(int HWnd,
           string Text,
           string Caption,
           int Type);
        public override object get_Property(string PropertyName)
        {
            // Only the "Grym.ButtonStyle" key is answered; every other property name gets null.
            if (PropertyName == "Grym.ButtonStyle")
                return GrymCore.GrymControlStyle.GrymControlStyleButton;

            return null;
        }

        public override void OnCommand()
        {
           MessageBox(0, "Тест", "History", 0);
        }

        public override void set_Property(string PropertyName, object Value)
        {
        }

        public override string Caption
        {
            get { return "Список ТС"; }
        }

        public override string Description
        {
            get { return "my button description"; }
        }

        public override string PlacementCode
        {
            // set excact position on placement dialog of base view
            get { return "<control_pos> <size min_width=\"120\" max_width=\"400\" height_in_rows=\"1\" /><position column_id=\"100MyColumn\" row_id=\"300MyRow\" order_in_row=\"1\"/></control_pos>"; }

        }

        public override string Tag
        {
            get { return "Monitoring.Tab1.Group1.ButtonCarList"; }
        }
    }
}
