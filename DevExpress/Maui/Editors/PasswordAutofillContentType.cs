/*
 * Lists the password autofill hints: None or Password.
 */
namespace DevExpress.Maui.Editors {
    public enum PasswordAutofillContentType {
        None,
        Password
    }
}
