/*
 * Declares what a slide view exposes to its helpers: its actual item source, its child views, view
 * and template lookup per item, and clearing.
 */
using System.Collections;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

#nullable enable
namespace DevExpress.Maui.Core.Internal {
    public interface IDXSlideView {
        View CreateNewView(object item);
        IEnumerable ActualSource { get; }
        bool ItemsInUse { get; }
        IList Children { get; }
        void ClearAndInvalidate();
        DataTemplate? GetActualTemplate(object item);
    }
}
