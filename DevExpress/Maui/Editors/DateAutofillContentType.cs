/*
 * Lists the autofill hints a date editor can request; both hints beyond None are named for
 * Android.
 */
namespace DevExpress.Maui.Editors {
    public enum DateAutofillContentType {
        None,
        AndroidBirthDate,
        AndroidCreditCardExpirationDate,
    }
}
