/*
 * Edit controller that can also report whether drop-down item padding was set.
 */
namespace DevExpress.Maui.Editors.Internal {
    internal interface IItemsController : IEditController {
        bool IsDropDownItemPaddingSet();
    }
}
