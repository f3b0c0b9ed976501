/*
 * Declares DXImageHandler as a subclass of MAUI's ImageHandler that adds no members.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Handlers;

namespace DevExpress.Maui.Core.Internal {
    public class DXImageHandler : ImageHandler {}
}
