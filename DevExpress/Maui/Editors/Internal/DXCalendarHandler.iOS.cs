/*
 * Binds DXCalendar to DXViewHandler without adding any members of its own.
 */
using DevExpress.Maui.Core.Internal;

namespace DevExpress.Maui.Editors.Internal {
    public class DXCalendarHandler : DXViewHandler<DXCalendar> {
    }
}
