/*
 * Declares a callback that returns the selected item for a given chip, typed as object.
 */
using Microsoft.Maui.Controls;

namespace DevExpress.Maui.Editors.Internal {
    internal delegate object GetSelectedItemHandler(Chip chip);
}
