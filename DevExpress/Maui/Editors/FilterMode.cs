/*
 * Lists text filter conditions that compare the start, end, contents or whole value.
 */
using System;

namespace DevExpress.Maui.Editors {
    /// <summary>
    /// The attributes mark the whole enum obsolete and hide it from editor completion, and they
    /// name DataFilterCondition in its place.
    /// </summary>
    [Obsolete("Use DataFilterCondition instead. This member is obsoleted in v23.1 release and may stop working in upcoming releases.")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public enum FilterMode {
        StartsWith,
        EndsWith,
        Contains,
        Equals,
    }
}
