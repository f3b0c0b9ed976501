/*
 * Time editor controller that adds the time icon click and a check for its handler.
 */
namespace DevExpress.Maui.Editors.Internal {
    internal interface ITimeEditController : IEditController {
        bool SendTimeIconClicked();
        bool HasTimeIconClickedHandler { get; }
    }
}
