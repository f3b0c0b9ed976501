/*
 * Internal contract between an editor and its handler for raising icon clicks and completion. The
 * clear-icon click returns a bool, while the start, end and error clicks return nothing. The
 * Has…Handler flags and the two events let the handler see whether icons have subscribers and when
 * icon handlers or icon properties change.
 */
using System;
namespace DevExpress.Maui.Editors.Internal {
    internal interface IEditController : DevExpress.Maui.Core.Internal.IDXViewController {
        void SendStartIconClicked();
        void SendEndIconClicked();
        void SendErrorIconClicked();
        bool SendClearIconClicked();
        void SendCompleted();
        bool HasStartIconClickedHandler { get; }
        bool HasEndIconClickedHandler { get; }
        bool HasErrorIconClickedHandler { get; }
        bool HasClearIconClickedHandler { get; }
        event EventHandler<IconClickedEventArgs> IconClickedHandlerChanged;
        event EventHandler<IconPropertyChangedArgs> IconPropertyChanged;
    }
}
