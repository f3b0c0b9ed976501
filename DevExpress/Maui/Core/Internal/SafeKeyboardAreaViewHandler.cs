/*
 * Declares a DXViewBaseHandler subclass that queries available display height and invalidates
 * measure up to the root.
 */
using System.Runtime.CompilerServices;
using Microsoft.Maui.Handlers;

#nullable enable
namespace DevExpress.Maui.Core.Internal {
    public class SafeKeyboardAreaViewHandler : DXViewBaseHandler  {
        internal double GetAvailableDisplayHeight() {
            return 0;
        }
        internal void ForceInvalidateMeasureToRoot() {}
    }
}
