/*
 * Implements an event that holds each subscriber's target through a weak reference, so subscribing
 * does not keep the target alive. Add splits a delegate into its invocation list and stores each
 * target weakly with its MethodInfo. Raise invokes a snapshot of the handlers by reflection and
 * then drops entries whose targets were collected. Every change to the list and every copy of it
 * happens under a lock on the list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace DevExpress.Maui.Core.Internal {
    public class WeakEvent<TEventHandler, TEventArgs> {
        readonly List<WeakHandler> weakHandlers;

        public WeakEvent() : this(0) { }
        public WeakEvent(int capacity) {
            weakHandlers = new List<WeakHandler>(capacity);
        }
        [DebuggerStepThrough]
        public void Add(TEventHandler handler) {
            lock(weakHandlers)
                foreach(var item in ((Delegate)(object)handler).GetInvocationList())
                    weakHandlers.Add(new WeakHandler(item));
        }
        public void Remove(TEventHandler handler) {
            var handlerDel = ((Delegate)(object)handler);
            lock(weakHandlers) {
                // Only the newest match is removed per call, so a handler added twice needs two
                // Remove calls.
                int index = weakHandlers.FindLastIndex(x => Match(x, handlerDel));
                if(index >= 0) weakHandlers.RemoveAt(index);
            }
        }
        public void Raise(object sender, TEventArgs e) {
            // Handlers run on a snapshot outside the lock, so they can add or remove handlers
            // while being invoked; the snapshot itself is taken under the lock.
            List<WeakHandler> snapshot;
            lock(weakHandlers)
                snapshot = weakHandlers.ToList();
            // ToList forces every handler to run before the purge. Invoke returns false only for a
            // non-static handler whose target was collected. An exception thrown by a handler,
            // wrapped by reflection, stops the remaining handlers and skips the purge.
            var toRemoveHandlers = snapshot.Where(x => !Invoke(x, sender, e)).ToList();
            lock(weakHandlers)
                toRemoveHandlers.ForEach(x => weakHandlers.Remove(x));
        }
        static bool Invoke(WeakHandler wh, object sender, TEventArgs e) {
            if(wh.IsStatic) {
                wh.Method.Invoke(null, new object[] { sender, e });
                return true;
            }
            object target = wh.Target;
            if(target == null) return false;
            wh.Method.Invoke(target, new object[] { sender, e });
            return true;
        }
        static bool Match(WeakHandler wh, Delegate d) {
            // Matches on the exact Target object and MethodInfo, so the same method bound to
            // another instance is not removed.
            return wh.Target == d.Target && wh.Method.Equals(d.Method);
        }
        delegate void WeakEventHandler(object target, object sender, TEventArgs e);
        class WeakHandler {
            readonly System.WeakReference? target;
            public bool IsStatic => target == null;
            public object? Target => target?.Target;
            public MethodInfo Method { get; private set; }
            public WeakHandler(System.Delegate handler) {
                // A null Target marks a static method. It gets no WeakReference, so IsStatic is
                // true and Invoke always calls it.
                target = handler.Target != null ? new System.WeakReference(handler.Target) : null;
                Method = handler.Method;
            }
        }
    }
}
