/*
 * A name and value with child items of the same type, so items form a tree.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public partial interface ISelectSystemCompositionItem
    {
        string Name { get; }

        string Value { get; }

        IList<ISelectSystemCompositionItem> SubItems { get; }
    }
}
