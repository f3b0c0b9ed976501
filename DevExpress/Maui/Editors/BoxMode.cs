/*
 * Lists the two editor box styles; the values start at 1, so default(BoxMode) is 0 and matches no
 * named member.
 */
namespace DevExpress.Maui.Editors {
    public enum BoxMode {
        Outlined = 1,
        Filled = 2
    }
}
