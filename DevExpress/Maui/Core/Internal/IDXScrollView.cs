/*
 * Declares a scroll view's viewport size, its current scroll position, and scrolling to
 * coordinates.
 */
namespace DevExpress.Maui.Core.Internal {
    public interface IDXScrollView {
        double ViewportWidth { get; }
        double ViewportHeight { get; }
        double ScrollX { get; }
        double ScrollY { get; }

        void ScrollTo(double x, double y);
    }
}
