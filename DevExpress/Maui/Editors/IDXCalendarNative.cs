/*
 * Internal contract a platform calendar view meets for updating, rebuilding, resetting its view
 * and paging forward or backward.
 */
namespace DevExpress.Maui.Editors {
    internal interface IDXCalendarNative {
        void Update();
        void Rebuild();
        void ResetToDefaultView();
        bool CanNavigateForward();
        bool CanNavigateBackward();
        void NavigateForward(bool animated);
        void NavigateBackward(bool animated);
    }
}
