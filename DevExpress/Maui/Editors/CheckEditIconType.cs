/*
 * Lists the check edit icon kinds: checked, unchecked and indeterminate.
 */
namespace DevExpress.Maui.Editors {
    internal enum CheckEditIconType {
        Checked,
        Unchecked,
        Indeterminate,
    }
}
