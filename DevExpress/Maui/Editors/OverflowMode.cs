/*
 * Lists the overflow modes for input: None, or LimitInput.
 */
namespace DevExpress.Maui.Editors {
    public enum OverflowMode {
        None,
        LimitInput,
    }
}
