/*
 * Lists the casing modes an editor can apply to its text.
 */
namespace DevExpress.Maui.Editors {
    public enum CharacterCasing {
        Normal,
        Upper,
        Lower,
    }
}
