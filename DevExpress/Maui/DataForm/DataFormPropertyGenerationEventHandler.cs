/*
 * Declares the sender-plus-arguments callback signature for data form property generation events.
 */
namespace DevExpress.Maui.DataForm {
    public delegate void DataFormPropertyGenerationEventHandler(object sender, DataFormPropertyGenerationEventArgs e);
}
