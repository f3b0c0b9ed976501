/*
 * Lists where numeric up and down icons go: start, end or both.
 */
namespace DevExpress.Maui.Editors {
    public enum UpDownIconAlignment {
        Start,
        End,
        Both
    }
}
