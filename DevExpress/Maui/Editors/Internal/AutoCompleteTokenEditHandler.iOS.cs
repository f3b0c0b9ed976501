/*
 * Binds AutoCompleteTokenEdit to DXViewHandler without adding any members of its own.
 */
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui.Handlers;

namespace DevExpress.Maui.Editors.Internal {
    public class AutoCompleteTokenEditHandler : DXViewHandler<AutoCompleteTokenEdit> {
    }
}
