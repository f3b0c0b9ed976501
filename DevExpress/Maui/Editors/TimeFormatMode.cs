/*
 * Lists the time format modes: 12-hour, 24-hour or Auto.
 */
namespace DevExpress.Maui.Editors {
    public enum TimeFormatMode {
        HourFormat12,
        HourFormat24,
        Auto,
    }
}
