/*
 * Lists whether loading progress runs automatically or is set manually.
 */
namespace DevExpress.Maui.Editors {
    public enum LoadingProgressMode {
        Auto,
        Manual,
    }
}
