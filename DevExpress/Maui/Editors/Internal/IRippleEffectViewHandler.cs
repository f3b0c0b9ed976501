/*
 * Handler contract for ripple-effect views; the new VirtualView hides the inherited one with a
 * RippleEffectView type, and PlatformView is exposed as a plain object.
 */
using Microsoft.Maui.Handlers;
using DevExpress.Maui.Core;
using DevExpress.Maui.Core.Internal;
using LayoutHandlerBase = Microsoft.Maui.Handlers.ContentViewHandler;

namespace DevExpress.Maui.Editors.Internal {
    public interface IRippleEffectViewHandler : IContentViewHandler {
        new RippleEffectView VirtualView { get; }
        object PlatformView { get; }
    }
}
