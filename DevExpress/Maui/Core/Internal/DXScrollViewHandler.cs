/*
 * Declares the handler for DXScrollView. It is built on the one-argument DXViewHandler base, which
 * uses object as its platform type, and it implements the IDXScrollViewHandler mapping calls.
 */
using Microsoft.Maui;
using Microsoft.Maui.Graphics;

namespace DevExpress.Maui.Core.Internal {
    public class DXScrollViewHandler : DXViewHandler<DXScrollView>, IDXScrollViewHandler, IElementHandler {
        public void MapScrollTo(double x, double y, bool animated) {}
        public void MapContent() {}
        public void MapIsScrollBarVisible() {}
        public void MapAllowBounceEffect() {}
        internal void UpdateGestureSubscription() {}
        internal void UpdateAllowContentScrolling() {}
    }
}
