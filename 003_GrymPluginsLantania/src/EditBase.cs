/*
 * Wraps one host edit control as a ribbon item. Each constructor asks the factory of
 * LantaniaPlugin.pHeadHandler.pBaseView for a GrymControlTypeEdit control, then casts that same
 * object to its edit-events interface. The interface properties return the tag, caption and
 * placement code from the constructor, or fixed values. InternalControl hands the underlying
 * control to the host. Terminate ends the object's life by dropping its COM references.
 */
using System;

using GrymCore;
using System.Runtime.InteropServices;


namespace GrymPluginsLantania
{
    class EditBase : IContainerControl, IControlPlacement, IControlAppearance, ICommandState, IControlState
    {

        /// <summary>
        /// Obtained by casting igc, so it refers to the same COM object, seen through its
        /// edit-events interface.
        /// </summary>
        private _IGrymControlEditEvents_Event cb_events;
        private IGrymControl igc;

        private string _Tag;
        private string _Caption;
        private string _PlacementCode;

        [DllImport("user32.dll")]
        private static extern int MessageBox(int HWnd, string Text, string Caption, int Type);

        public EditBase()
        {
            // The parameterless path leaves _Tag, _Caption and _PlacementCode null, so Tag,
            // Caption and PlacementCode return null.
            this.igc = ((IGrymObjectFactory2)LantaniaPlugin.pHeadHandler.pBaseView.Factory).CreateGrymControl(GrymControlType.GrymControlTypeEdit);
            this.cb_events = (_IGrymControlEditEvents_Event)this.igc;
        }

        public EditBase(string Tag, string Caption, string PlacementCode)
        {
            this._Tag = Tag;
            this._Caption = Caption;
            this._PlacementCode = PlacementCode;



            // LantaniaPlugin.pHeadHandler must already be set, or construction throws.
            this.igc = ((IGrymObjectFactory2)LantaniaPlugin.pHeadHandler.pBaseView.Factory).CreateGrymControl(GrymControlType.GrymControlTypeEdit);
            this.cb_events = (_IGrymControlEditEvents_Event)this.igc;
        }

        public void OnEditChanged()
        {
        }

        public void OnKeyDown(int nChar, IStatusFeedback pHandled)
        {
        }

        /// <summary>
        /// Each loop calls ReleaseComObject until it reports a count of zero; after that neither
        /// field may be used.
        /// </summary>
        public void Terminate()
        {
            while (Marshal.ReleaseComObject(cb_events) > 0) { };
            while (Marshal.ReleaseComObject(igc) > 0) { };
        }

        public bool Available
        {
            get
            {
                return true;
            }
        }

        public string Caption
        {
            get
            {
                return this._Caption;
            }
        }

        public bool Checked
        {
            get
            {
                return false;
            }
        }

        public string Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Hard-coded to false, so the host receives a disabled state for this control.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return false;
            }
        }

        public object Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Lets callers reach the host edit control directly, for example to cast it to another
        /// host interface.
        /// </summary>
        public object InternalControl
        {
            get
            {
                return (object)this.igc;
            }
        }

        public string PlacementCode
        {
            get
            {
                return this._PlacementCode;
            }
        }

        public string Tag
        {
            get
            {
                return this._Tag;
            }
        }
    }
}
