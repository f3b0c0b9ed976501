/*
 * Declares the sender-plus-arguments callback signature for per-property data form validation
 * events.
 */
namespace DevExpress.Maui.DataForm {
    public delegate void DataFormPropertyValidationEventHandler(object sender, DataFormPropertyValidationEventArgs e);
}
