/*
 * Empty handler class that ties DXPopup to the generic DXViewHandler base.
 */
#nullable enable
using DevExpress.Maui.Core.Internal;

namespace DevExpress.Maui.Controls.Internal {
    public class DXPopupHandler : DXViewHandler<DXPopup> {
        public DXPopupHandler() {
        }
    }
}
