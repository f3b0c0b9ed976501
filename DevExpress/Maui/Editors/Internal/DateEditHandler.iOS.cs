/*
 * Binds DateEdit to DXViewHandler without adding any members of its own.
 */
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui;

namespace DevExpress.Maui.Editors.Internal {
    public class DateEditHandler : DXViewHandler<DateEdit> {
    }
}
