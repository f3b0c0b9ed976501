/*
 * Declares a callback that receives a child's old and new bindable object.
 */
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.Core.Internal {
    public interface IBindingContextParent {
        void ChildChanged(BindableObject oldObj, BindableObject newObj);
    }
}
