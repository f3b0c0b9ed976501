/*
 * Declares the mapping calls a scroll view handler exposes for scrolling, content, scroll bar
 * visibility and bounce effect.
 */
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;

namespace DevExpress.Maui.Core.Internal {
    public interface IDXScrollViewHandler : IElementHandler {
        void MapScrollTo(double x, double y, bool animated);
        void MapContent();
        void MapIsScrollBarVisible();
        void MapAllowBounceEffect();
    }
}
