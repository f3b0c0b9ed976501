/*
 * Lists how an editor's drop-down can be shown: page, popup, bottom sheet or drop-down.
 */
namespace DevExpress.Maui.Editors {
    public enum DropDownShowMode {
        Page,
        Popup,
        BottomSheet,
        DropDown
    }
}
