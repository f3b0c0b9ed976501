/*
 * Declares an InvalidateView event that carries DXViewInvalidateEventArgs.
 */
using System;
using Microsoft.Maui;

namespace DevExpress.Maui.Core.Internal {
    public interface IDXViewController {
        event EventHandler<DXViewInvalidateEventArgs> InvalidateView;
    }
}
