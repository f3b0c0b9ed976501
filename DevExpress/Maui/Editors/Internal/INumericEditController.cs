/*
 * Numeric editor controller that adds up and down icon clicks, each returning a bool.
 */
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.Editors.Internal {
    internal interface INumericEditController : IEditController {
        bool SendUpIconClicked();
        bool SendDownIconClicked();
    }
}
