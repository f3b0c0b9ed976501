/*
 * Marks whether a unique-values fetch is starting or has ended.
 */
namespace DevExpress.Maui.Editors.Internal {
    internal enum GetUniqueValuesStatus {
        Start,
        End
    }
}
