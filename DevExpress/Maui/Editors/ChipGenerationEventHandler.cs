/*
 * Declares the sender-plus-arguments callback signature for chip generation events.
 */
namespace DevExpress.Maui.Editors {
    public delegate void ChipGenerationEventHandler(object sender, ChipGenerationEventArgs e);
}
