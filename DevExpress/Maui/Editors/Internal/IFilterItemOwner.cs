/*
 * Lets an owner receive its filter model and create one for a client; both members are internal,
 * so only code in this assembly can reach them.
 */
using DevExpress.Maui.Core;

namespace DevExpress.Maui.Editors.Internal {
    public interface IFilterItemOwner {
        internal void OnFilterModelSet(FilterModelBase model);
        internal FilterModelBase CreateFilterModel(FilterModelClient client);
    }
}
