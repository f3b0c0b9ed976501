/*
 * Lists where a picker page places its buttons: at the bottom or in the title.
 */
namespace DevExpress.Maui.Editors {
    public enum PickerPageButtonPosition {
        Bottom,
        Title
    }
}
