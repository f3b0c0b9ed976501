/*
 * Defines the public commit modes and the internal contract a platform data form meets. Through
 * this contract, shared code can reset, validate, commit, read and refresh values by property name
 * or group name, or for the whole form. Commit timing and validation timing both take the same
 * CommitMode values.
 */
using System;
using Microsoft.Maui.Graphics;

namespace DevExpress.Maui.DataForm {
    public enum CommitMode {
        Manually,
        LostFocus,
        Input,
        /// <summary>
        /// Shares the underlying value of Input, so the two names are equal at run time; the
        /// attributes mark it obsolete and hide it from editor completion.
        /// </summary>
        [Obsolete("Use Input instead. This member is obsoleted in v23.1 release and may stop working in upcoming releases.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        PropertyChanged = Input
    }
}

namespace DevExpress.Maui.DataForm.Internal {
    internal interface INativeDataForm {
        CommitMode CommitMode { get; set; }
        CommitMode ValidationMode { get; set; }
        void ResetValue(string propertyName);
        bool Validate(string propertyName);
        bool Validate();
        void Commit(string propertyName);
        void Commit();
        void ViewsStructureChanged();
        void ViewsStructureChanged(string groupName);
        void UpdateAllGroups();
        void UpdateAllEditors();
        void UpdateGroup(string groupName);
        void UpdateEditor(string propertyName);
        object GetValue(string propertyName);
        void UpdateBackground(Color color);
    }
}
