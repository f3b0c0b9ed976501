/*
 * Lists the editor kinds a data form item can be shown with, from text and numeric inputs to
 * pickers, ending in Custom.
 */
namespace DevExpress.Maui.DataForm.Internal {
    internal enum EditorType {
        Text,
        MultilineText,
        Numeric,
        Mask,
        Percent,
        Currency,
        DateTime,
        Date,
        Time,
        Switch,
        Checkbox,
        Picker,
        AutoComplete,
        Password,
        Custom
    }
}
