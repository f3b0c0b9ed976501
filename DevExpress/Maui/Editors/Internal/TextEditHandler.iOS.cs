/*
 * Binds TextEdit to DXViewHandler without adding any members of its own.
 */
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui;
using Microsoft.Maui.Handlers;

namespace DevExpress.Maui.Editors.Internal {
    public class TextEditHandler : DXViewHandler<TextEdit> {
    }
}
