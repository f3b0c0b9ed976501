/*
 * Lists the two unit kinds, Absolute and Star, that a data form item length can use.
 */
namespace DevExpress.Maui.DataForm {
    public enum DataFormItemLengthUnitType {
        Absolute,
        Star
    }
}
