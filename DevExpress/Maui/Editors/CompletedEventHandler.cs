/*
 * Declares the sender-plus-arguments callback signature for editor Completed events.
 */
namespace DevExpress.Maui.Editors {
    public delegate void CompletedEventHandler(object sender, CompletedEventArgs e);
}
