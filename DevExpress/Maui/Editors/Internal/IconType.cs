/*
 * Lists every icon slot an editor can raise or show, from start and end icons to the password show
 * and hide toggles.
 */
namespace DevExpress.Maui.Editors.Internal {
    internal enum IconType {
        Start,
        End,
        Error,
        Clear,
        Date,
        Time,
        DropDown,
        DropUp,
        Submit,
        IncValue,
        DecValue,
        ShowPassword,
        HidePassword
    }
}
