/*
 * Reports whether the platform culture uses a 24-hour time format.
 */
namespace DevExpress.Maui.Editors.Internal {
    interface IPlatformCultureService {
        bool Is24HourFormatCulture {
            get;
        }

    }
}
