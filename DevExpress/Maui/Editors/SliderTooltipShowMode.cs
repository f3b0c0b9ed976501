/*
 * Lists when a slider tooltip shows: while dragging, or never.
 */
namespace DevExpress.Maui.Editors {
    public enum SliderTooltipShowMode {
        OnDrag,
        Never
    }
}
