/*
 * Enums for a popup's horizontal and vertical alignment, each with Default.
 */
namespace DevExpress.Maui.Controls {
    public enum PopupHorizontalAlignment{Default,Left,Center,Right,Stretch }
    public enum PopupVerticalAlignment { Default, Top, Center, Bottom }
}
