/*
 * Lists the calendar views, from a single month up to a decade.
 */
namespace DevExpress.Maui.Editors {
    public enum DXCalendarViewType {
        Month,
        Year,
        Decade
    }
}
