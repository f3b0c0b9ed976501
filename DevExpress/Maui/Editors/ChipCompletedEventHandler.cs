/*
 * Declares the sender-plus-arguments callback signature for chip events carrying ChipEventArgs.
 */
namespace DevExpress.Maui.Editors {
    public delegate void ChipEventHandler(object sender, ChipEventArgs e);
}
