/*
 * Declares the public PGestureRecognizer class, which defines no members of its own.
 */
using Microsoft.Maui.Handlers;

namespace DevExpress.Maui.Core.Internal {
    public class PGestureRecognizer {}
}
