/*
 * Binds any ChipGroup-derived view to DXViewHandler; the constraint keeps T a ChipGroup.
 */
using DevExpress.Maui.Core.Internal;
using Microsoft.Maui.Handlers;

namespace DevExpress.Maui.Editors.Internal {
    public class ChipGroupHandler<T> : DXViewHandler<T> where T : ChipGroup {
    }
}
