/*
 * Empty handler class that ties TabView to the generic DXViewHandler base, with a parameterless
 * constructor.
 */
#nullable enable
using Microsoft.Maui.Controls;
using Microsoft.Maui.Platform;
using DevExpress.Maui.Core;
using DevExpress.Maui.Core.Internal;

namespace DevExpress.Maui.Controls.Internal {
    public class TabViewHandler : DevExpress.Maui.Core.Internal.DXViewHandler<TabView> {
        public TabViewHandler() { }
    }
}
