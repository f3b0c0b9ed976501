/*
 * Declares paired Subscribe and Unsubscribe operations that a strategy performs on a
 * CollectionWrapper.
 */
using DevExpress.Maui.Core.Internal;

namespace DevExpress.Maui.Core.Internal {
    internal interface ICollectionWrapperStrategy {
        void Subscribe(CollectionWrapper wrapper);
        void Unsubscribe(CollectionWrapper wrapper);
    }
}
