/*
 * Binds NumericEdit to DXViewHandler without adding any members of its own.
 */
using DevExpress.Maui.Core.Internal;
using DevExpress.Maui.DataForm;
using Microsoft.Maui;

namespace DevExpress.Maui.Editors.Internal {
    public class NumericEditHandler : DXViewHandler<NumericEdit> {
    }
}
