/*
 * Adds an awaitable wait for a bottom sheet to close, and declares the sheet's allowed-state and
 * state enums. The task completes on the first StateChanged whose new value is Hidden, so a sheet
 * that is already hidden when the wait starts leaves the task pending until a later change reports
 * Hidden.
 */
using System.Threading.Tasks;
using DevExpress.Maui.Core;

namespace DevExpress.Maui.Controls.Internal {
    public static class BottomSheetExtensions {
        public static Task WaitForCloseAsync(this DevExpress.Maui.Controls.BottomSheet bottomSheet) {
            var tcs = new TaskCompletionSource();
            bottomSheet.StateChanged += OnBottomSheetStateChanged;
            return tcs.Task;
            void OnBottomSheetStateChanged(object? s, ValueChangedEventArgs<DevExpress.Maui.Controls.BottomSheetState> e) {
                if (e.NewValue == DevExpress.Maui.Controls.BottomSheetState.Hidden) {
                    // Unsubscribing before completing makes the handler run at most once;
                    // TrySetResult does not throw if the task is already complete.
                    bottomSheet.StateChanged -= OnBottomSheetStateChanged;
                    tcs.TrySetResult();
                }
            }
        }
    }
}

namespace DevExpress.Maui.Controls {
    public enum BottomSheetAllowedState { FullExpanded, HalfExpanded, All }
    public enum BottomSheetState { FullExpanded, HalfExpanded, Hidden }
}
