/*
 * Exposes an editor's measured layout. It gives the full and label text sizes, plus frames for the
 * box, content, label (and label as placeholder), inner editor, bottom text, character counter,
 * and leading and trailing icons.
 */
using Microsoft.Maui.Graphics;

namespace DevExpress.Maui.Editors.Internal {
    public interface IEditorLayout {
        Size FullBounds { get; }
        Size LabelTextSize { get; }
        Rect BoxFrame { get; }
        Rect ContentFrame { get; }
        Rect LabelFrame { get; }
        Rect LabelAsPlaceholderFrame { get; }
        Rect InternalEditorFrame { get; }
        Rect BottomTextAreaFrame { get; }
        Rect CharCounterAreaFrame { get; }
        Rect LeadingIconFrame { get; }
        Rect TrailingIconFrame { get; }
    }
}
