/*
 * Container control that wraps a list-view control made by the host factory and exposes it as
 * InternalControl. The constructor casts that control to the combo-box event interface and keeps
 * the result. The selection, drop-down and edit handlers show native message boxes naming an
 * event. Caption, description, placement code and tag are fixed strings.
 */
using System;
using System.Runtime.InteropServices;
using GrymCore;

namespace GrymPluginsLantania
{
    class mControl : IContainerControl
    {
        private IGrymControl igc;

        public string Caption
        {
            get { return "Test control"; }
        }

        public string Description
        {
            get { return "my control description"; }
        }

        public object Icon
        {
           get { return null; }
        }

        public object InternalControl
        {
            get { return igc; }
        }

        GrymCore._IGrymControlComboBoxEvents_Event cb_events;

        public mControl()
        {
            // Needs LantaniaPlugin.pHeadHandler to be set and its factory to support
            // IGrymObjectFactory2; otherwise the cast throws InvalidCastException.
            igc = ((GrymCore.IGrymObjectFactory2)LantaniaPlugin.pHeadHandler.pBaseView.Factory)
                                                .CreateGrymControl(GrymControlType.GrymControlListView);

            // This is a direct cast, so construction fails if the list view does not support the
            // combo-box event interface.
            cb_events = (GrymCore._IGrymControlComboBoxEvents_Event)igc;
        }

        public void OnCloseUp()
        {
            
        }

        public void OnDropDown()
        {
            MessageBox(0, "OnSelChanged()", "AutoVision", 0);
        }

        public void OnEditChanged()
        {
            MessageBox(0, "OnEditChanged()", "AutoVision", 0);
        }

        public void OnKeyDown(int nChar, IStatusFeedback pHandled)
        {

        }

        public void OnSelChanged()
        {
            MessageBox(0, "OnSelChanged()", "AutoVision", 0);
        }


        private void Test()
        {
            MessageBox(0, "OnEditChanged() test", "AutoVision", 0);
        }

        public string PlacementCode
        {
            get
            {
                // set excact position on placement dialog of base view
                return "3333Monitoring1.Tab1:2";
            }
        }

        // ReSharper disable once InconsistentNaming
        [DllImport("user32.dll")]
        private static extern int MessageBox(int HWnd,
           string Text,
           string Caption,
           int Type);

        public string Tag
        {
            get { return "Monitoring.Control1"; }
        }
    }
}
