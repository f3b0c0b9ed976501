/*
 * Declares a service that creates a filtering UI content container controller for a form owner.
 */
using Microsoft.Maui.Controls.PlatformConfiguration.TizenSpecific;

namespace DevExpress.Maui.Core.Internal {
    public interface IDXDisplayContainerService {
        IFilteringUIContentContainerController CreateController(IFilteringUIFormOwner owner);
    }
}
