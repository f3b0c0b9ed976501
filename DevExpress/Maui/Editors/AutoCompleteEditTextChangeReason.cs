/*
 * Lists why an autocomplete editor's text changed: user input, a change made in code, or an item
 * being selected.
 */
namespace DevExpress.Maui.Editors {
    public enum AutoCompleteEditTextChangeReason {
        UserInput,
        ProgrammaticChange,
        ItemSelected,
        /// <summary>
        /// SuggestionChosen carries ItemSelected's value, so both names compare equal.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Obsolete("Use ItemSelected instead. This member is obsoleted in v23.1 release and may stop working in upcoming releases.")]
        SuggestionChosen = ItemSelected,
    }
}
