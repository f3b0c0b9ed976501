/*
 * Contract for refreshing a form item's control by property or in full, reacting to
 * binding-context changes, and rebuilding the control.
 */
namespace DevExpress.Maui.Editors.Internal {
    public interface IFormItemConnector {
        void UpdateProperty(string propertyName);
        void UpdateAll();
        void OnBindingContextChanged();
        void RecreateControl();
    }
}
