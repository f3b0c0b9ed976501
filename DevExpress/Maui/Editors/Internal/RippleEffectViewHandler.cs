/*
 * Content-view handler for RippleEffectView that meets IRippleEffectViewHandler through explicit
 * members, which are reachable only through the interface.
 */
using Microsoft.Maui.Handlers;
using DevExpress.Maui.Core;
using DevExpress.Maui.Core.Internal;
using LayoutHandlerBase = Microsoft.Maui.Handlers.ContentViewHandler;

namespace DevExpress.Maui.Editors.Internal {
    public class RippleEffectViewHandler : LayoutHandlerBase, IRippleEffectViewHandler {
        /// <summary>
        /// The cast throws InvalidCastException if the handler's virtual view is not a
        /// RippleEffectView.
        /// </summary>
        RippleEffectView IRippleEffectViewHandler.VirtualView => (RippleEffectView)VirtualView;

        object IRippleEffectViewHandler.PlatformView => PlatformView;

        public RippleEffectViewHandler() { }
    }
}
