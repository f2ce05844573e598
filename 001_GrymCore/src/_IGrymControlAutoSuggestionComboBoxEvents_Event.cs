/*
 * Presents the auto-suggestion combo box's three COM events to managed code as add and remove
 * pairs, wired to the source through the provider type named in ComEventInterface.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each event is a pair of add_ and remove_ methods, the form the event provider implements.
    /// </summary>
    [ComEventInterface(typeof(_IGrymControlAutoSuggestionComboBoxEvents), typeof(_IGrymControlAutoSuggestionComboBoxEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface _IGrymControlAutoSuggestionComboBoxEvents_Event
    {
        /// <summary>
        /// The selection handler receives the item argument typed as object.
        /// </summary>
        void add_OnSelChanged(_IGrymControlAutoSuggestionComboBoxEvents_OnSelChangedEventHandler handler);
        void remove_OnSelChanged(_IGrymControlAutoSuggestionComboBoxEvents_OnSelChangedEventHandler handler);
        /// <summary>
        /// The key handler receives the key as an int together with the IStatusFeedback reference.
        /// </summary>
        void add_OnKeyDown(_IGrymControlAutoSuggestionComboBoxEvents_OnKeyDownEventHandler handler);
        void remove_OnKeyDown(_IGrymControlAutoSuggestionComboBoxEvents_OnKeyDownEventHandler handler);
        void add_OnEditChanged(_IGrymControlAutoSuggestionComboBoxEvents_OnEditChangedEventHandler handler);
        void remove_OnEditChanged(_IGrymControlAutoSuggestionComboBoxEvents_OnEditChangedEventHandler handler);
    }
}
