/*
 * Keys for localizable editor and data form strings, such as the validation message, picker and
 * dialog button captions, and detail form page titles. Each member's prefix names the control that
 * uses it, and members are grouped by that prefix.
 */
namespace DevExpress.Maui.Editors {
    public enum EditorStringId {
        DataForm_ValidationExceptionMessage,

        ComboBox_NotFound,

        DateEdit_Picker_OK,
        DateEdit_Picker_CANCEL,
        DateEdit_Picker_CLEAR,

        FormPickerItem_ApplyButtonText,
        FormPickerItem_SearchPlaceholderText,
        FormPickerItem_CancelButtonText,
        FormPickerItem_OkButtonText,
        FormPickerItem_ClearButtonText,
        
        FilteringUIForm_PageTitle,
        
        DetailEditFormPage_Save,
        DetailEditFormPage_Title,
        DetailNewFormPage_Title,
        DetailFormPage_Title,
        
    }
}
