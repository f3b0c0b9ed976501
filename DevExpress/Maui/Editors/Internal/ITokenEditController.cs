/*
 * Token editor controller whose filter event takes a sequence of items and a constraint string and
 * returns a bool.
 */
using System.Collections.Generic;

namespace DevExpress.Maui.Editors.Internal {
    internal interface ITokenEditController : IItemsController {
        bool SendFilterItemEvent(System.Collections.Generic.IEnumerable<object> item, string constraint);
    }
}
