/*
 * Lists the three places a data form label can sit: Left, Right or Top.
 */
namespace DevExpress.Maui.DataForm {
    public enum DataFormLabelPosition {
        Left,
        Right,
        Top
    }
}
