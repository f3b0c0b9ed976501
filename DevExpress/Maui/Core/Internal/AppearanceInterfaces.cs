/*
 * Declares how an appearance element is attached to and detached from its owner, and the owner
 * callback that reports appearance or theme changes.
 */
using DevExpress.Data.Filtering;
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;

namespace DevExpress.Maui.Core.Internal {
    public interface IAppearanceElement {
        void Attach(IAppearanceOwner owner);
        void Detach();
    }
    public interface IAppearanceOwner {
        void OnAppearanceChanged(bool isThemeChanged);
    }
}
