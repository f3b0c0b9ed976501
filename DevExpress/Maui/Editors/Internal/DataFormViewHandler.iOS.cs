/*
 * Binds DataFormView to DXViewHandler without adding any members, so all of its handler behavior
 * is inherited.
 */
using DevExpress.Maui.Core;
using DevExpress.Maui.Core.Internal;
using DevExpress.Maui.DataForm;
using DevExpress.Maui.DataForm.Internal;

namespace DevExpress.Maui.Editors.Internal {
    public class DataFormViewHandler : DXViewHandler<DataFormView> {
    }
}
