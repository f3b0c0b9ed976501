/*
 * Declares a handler contract with one Map method per shimmer setting: loading state, content,
 * loading view, and wave angle, duration, opacities and width. Also declares an empty ShimmerView
 * handler class.
 */
using DevExpress.Maui.Core;
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.Controls.Internal {
    public interface IShimmerViewHandler : Microsoft.Maui.IElementHandler {
        void MapIsLoading();
        void MapContent();
        void MapLoadingView();
        void MapWaveAngle();
        void MapWaveDuration();
        void MapWaveBackgroundOpacity();
        void MapWaveOpacity();
        void MapWaveWidth();
    }
    public class ShimmerViewHandler : DevExpress.Maui.Core.Internal.DXViewHandler<ShimmerView> {
        public ShimmerViewHandler() { }
    }
}
