/*
 * Declares the internal sender-plus-arguments callback signature for chip change notifications.
 */
namespace DevExpress.Maui.Editors.Internal {
    internal delegate void InternalChipChangedHandler(object sender, InternalChipChangedEventArgs e);
}
