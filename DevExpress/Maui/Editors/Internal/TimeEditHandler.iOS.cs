/*
 * Binds TimeEdit to DXViewHandler without adding any members of its own.
 */
using Microsoft.Maui.Handlers;
using DevExpress.Maui.Core.Internal;

namespace DevExpress.Maui.Editors.Internal {
    public class TimeEditHandler : DXViewHandler<TimeEdit> {
    }
}
