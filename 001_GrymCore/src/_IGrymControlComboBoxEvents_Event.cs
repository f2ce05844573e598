/*
 * Presents the combo box's five COM events to managed code as add and remove pairs;
 * ComEventInterface names the dispatch interface and the provider that connects each delegate to
 * the source.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each event is a pair of add_ and remove_ methods, the form the event provider implements.
    /// </summary>
    [ComEventInterface(typeof(_IGrymControlComboBoxEvents), typeof(_IGrymControlComboBoxEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface _IGrymControlComboBoxEvents_Event
    {
        void add_OnEditChanged(_IGrymControlComboBoxEvents_OnEditChangedEventHandler handler);
        void remove_OnEditChanged(_IGrymControlComboBoxEvents_OnEditChangedEventHandler handler);
        void add_OnSelChanged(_IGrymControlComboBoxEvents_OnSelChangedEventHandler handler);
        void remove_OnSelChanged(_IGrymControlComboBoxEvents_OnSelChangedEventHandler handler);
        /// <summary>
        /// Drop-down and close-up are separate events, so a handler tracking whether the list is
        /// open subscribes to both.
        /// </summary>
        void add_OnDropDown(_IGrymControlComboBoxEvents_OnDropDownEventHandler handler);
        void remove_OnDropDown(_IGrymControlComboBoxEvents_OnDropDownEventHandler handler);
        void add_OnCloseUp(_IGrymControlComboBoxEvents_OnCloseUpEventHandler handler);
        void remove_OnCloseUp(_IGrymControlComboBoxEvents_OnCloseUpEventHandler handler);
        /// <summary>
        /// The key handler gets the int key and the IStatusFeedback reference as sent.
        /// </summary>
        void add_OnKeyDown(_IGrymControlComboBoxEvents_OnKeyDownEventHandler handler);
        void remove_OnKeyDown(_IGrymControlComboBoxEvents_OnKeyDownEventHandler handler);
    }
}
