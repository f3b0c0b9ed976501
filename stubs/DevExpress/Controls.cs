// Stand-in for the DevExpress.Maui.Controls, Editors and DataForm packages, which are not
// served here: the controls that the handlers of parts 002 and 004 target, as plain MAUI views,
// their event-argument classes, and the bottom sheet's state.
using System;
using DevExpress.Maui.Core;
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui.Controls;

#nullable enable
namespace DevExpress.Maui.Core.Internal {
    /// <summary>
    /// A control that a DXViewHandler targets: a MAUI view that can ask its handler to rebuild.
    /// </summary>
    public abstract class DXControlBase : View, IDXViewController {
        public event EventHandler<DXViewInvalidateEventArgs>? InvalidateView;
    }
}

namespace DevExpress.Maui.Controls {
    /// <summary>
    /// An empty class in this stub. The DevExpress DXPopup carries content and an IsOpen property
    /// that shows and hides it.
    /// </summary>
    public class DXPopup : DXControlBase { }
    public class ShimmerView : DXControlBase { }
    public class SimpleButton : DXControlBase { }
    public class TabView : DXControlBase { }
    public class ItemHeaderTappedEventArgs : EventArgs { }
    public class NotifyTabItemCollectionChangedEventArgs : EventArgs { }

    public class BottomSheet : ContentView {
        BottomSheetState state = BottomSheetState.Hidden;
        public event EventHandler<ValueChangedEventArgs<BottomSheetState>>? StateChanged;
        public BottomSheetState State {
            get => state;
            set {
                if(state == value)
                    return;
                var old = state;
                state = value;
                StateChanged?.Invoke(this, new(old, value));
            }
        }
    }
}

namespace DevExpress.Maui.Editors {
    public class TextEdit : DXControlBase { }
    public class ComboBoxEdit : DXControlBase { }
    public class DateEdit : DXControlBase { }
    public class TimeEdit : DXControlBase { }
    public class NumericEdit : DXControlBase { }
    public class PasswordEdit : DXControlBase { }
    public class MultilineEdit : DXControlBase { }
    public class CheckEdit : DXControlBase { }
    public class AutoCompleteEdit : DXControlBase { }
    public class AutoCompleteTokenEdit : DXControlBase { }
    public class TokenEdit : DXControlBase { }
    public class Chip : DXControlBase { }
    public class ChipGroup : DXControlBase { }
    public class InputChipGroup : ChipGroup { }
    public class ImageEdit : DXControlBase { }
    public class DXCalendar : DXControlBase { }
    public class RippleEffectView : ContentView { }
    public class ChipEventArgs : EventArgs { }
    public class ChipGenerationEventArgs : EventArgs { }
    public class CompletedEventArgs : EventArgs { }
    public class IconClickedEventArgs : EventArgs { }
    public class IconPropertyChangedArgs : EventArgs { }
    public class InternalChipChangedEventArgs : EventArgs { }
}

namespace DevExpress.Maui.DataForm {
    public class DataFormView : DXControlBase { }
    public class DataFormItem { }
    public class DataFormValidationEventArgs : EventArgs { }
    public class DataFormPropertyValidationEventArgs : EventArgs { }
    public class DataFormPropertyGenerationEventArgs : EventArgs { }
}
