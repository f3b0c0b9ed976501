/*
 * Autocomplete controller that adds raising text-changed events, with a reason, and
 * query-submitted events to the items controller.
 */
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.Editors.Internal {
    internal interface IAutoCompleteEditController : IItemsController {
        void SendTextChanged(AutoCompleteEditTextChangeReason reason);
        void SendQuerySubmited();
    }
}
