/*
 * Declares the sender-plus-arguments callback signature for data form validation events.
 */
namespace DevExpress.Maui.DataForm {
    public delegate void DataFormValidationEventHandler(object sender, DataFormValidationEventArgs e);
}
