/*
 * Checkbox-style popup-menu command captioned for colouring a track by speed. Clicking it does
 * nothing, and Checked is fixed at false. It starts disabled, and Enabled follows m_isEnabled,
 * which outside the constructor only Enable and Disable change. Property writes and Terminate have
 * no effect.
 */
using System;
using System.Runtime.InteropServices;
using NortaTro;

namespace GrymPluginsLantania
{
    // ReSharper disable once ClassNeverInstantiated.Global
    class CommandTrackMode0 : ButtonBase
    {

        /// <summary>
        /// False until Enable is called.
        /// </summary>
        bool m_isEnabled;

        [DllImport("user32.dll")]
        private static extern int MessageBox(int HWnd,
           string Text,
           string Caption,
           int Type);

        public CommandTrackMode0()
        {
            m_isEnabled = false;
        }

        public void Disable()
        {
            m_isEnabled = false;
        }
        public void Enable()
        {
            m_isEnabled = true;
        }

        /// <summary>
        /// Reports checkbox style for the button-style key and null for any other name.
        /// </summary>
        public override object get_Property(string PropertyName)
        {
            if (PropertyName == "Grym.ButtonStyle")
                return GrymCore.GrymControlStyle.GrymControlStyleCheckBox;

            return null;
        }

        public override void OnCommand()
        {
        }

        public override void set_Property(string PropertyName, object Value)
        {
            return;
        }

        public override string Caption
        {
            get { return "По скорости"; }
        }

        public override bool Checked
        {
            get { return false; }
        }

        public override string Description
        {
            get { return "Раскрасить трек по скорости"; }
        }

        public override bool Enabled
        {
            get { return m_isEnabled; }
        }

        public override string PlacementCode
        {
            get { return "1:1"; }
        }

        public override string Tag
        {
            get { return "PopupMenu.TrackGradient.V"; }
        }

        public void Terminate()
        {

        }        
    }
}
