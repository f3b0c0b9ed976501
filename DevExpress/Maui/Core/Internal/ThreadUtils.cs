/*
 * Runs an action on the main thread: inline when the current application's dispatcher needs no
 * dispatch, otherwise queued through that dispatcher.
 */
using System;
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.Core.Internal {
    public static class ThreadUtils {
        public static bool IsMainThread => !Application.Current.Dispatcher.IsDispatchRequired;
        public static void RunSafe(Action action) {
            if(IsMainThread)
                action.Invoke();
            else
                Application.Current.Dispatcher.Dispatch(action);
        }
    }
}
