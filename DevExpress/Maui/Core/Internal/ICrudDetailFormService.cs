using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using System;

namespace DevExpress.Maui.Core.Internal {
    /// <summary>
    /// Provides means for detail form page creation backed by a grid control or a collection.
    /// </summary>
    public interface ICrudDetailFormService {
        /// <summary>
        /// Creates a detail form page of the specified form type.
        /// </summary>
        /// <param name="detailFormType">Type of the form - <b>New</b>, <b>Edit</b> or <b>View</b>.</param>
        /// <returns>Returns the created detail form page.</returns>
        IDetailFormPage CreateDetailFormContent(DetailFormType detailFormType);
    }
}
