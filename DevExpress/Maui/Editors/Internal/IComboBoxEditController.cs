/*
 * Adds a filter-item event that takes an item and a constraint string and returns a bool.
 */
namespace DevExpress.Maui.Editors.Internal {
    internal interface IComboBoxEditController : IItemsController {
        bool SendFilterItemEvent(object item, string constraint);
    }
}
