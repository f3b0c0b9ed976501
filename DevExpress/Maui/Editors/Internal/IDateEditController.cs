/*
 * Date editor controller that adds the date icon click and a check for its handler.
 */
namespace DevExpress.Maui.Editors.Internal {
    internal interface IDateEditController : IEditController {
        bool SendDateIconClicked();
        bool HasDateIconClickedHandler { get; }
    }
}
