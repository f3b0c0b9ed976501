/*
 * Declares DXLabelHandler as a subclass of MAUI's LabelHandler that adds no members.
 */
using Microsoft.Maui.Handlers;

namespace DevExpress.Maui.Core.Internal {
    public class DXLabelHandler : LabelHandler {}
}
