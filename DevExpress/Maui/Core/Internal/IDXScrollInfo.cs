/*
 * Declares scrollable content that reports offsets, viewport and extent sizes, is given its
 * IDXScrollView, and scrolls by coordinates or by item index.
 */
using Microsoft.Maui.Layouts;

namespace DevExpress.Maui.Core.Internal {
    public interface IDXScrollInfo {
        double OffsetX { get; }
        double OffsetY { get; }
        double ViewportWidth { get; }
        double ViewportHeight { get; }
        double ExtentWidth { get; }
        double ExtentHeight { get; }
        void SetScrollView(IDXScrollView scrollView);
        void ScrollTo(double x, double y);
        void ScrollTo(int index);
        void MakeVisible(int index);
    }
}
