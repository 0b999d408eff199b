/*
 * Represents a named composition value that can contain further items, so the items form a tree
 * through SubItems.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public partial interface ISelectSystemCompositionItem : ISelectSystemPropertyItem
    {
    }

    [DebuggerDisplay("{Name}: {Value}")]
    public class SelectSystemCompositionItem : ISelectSystemCompositionItem
    {
        public SelectSystemCompositionItem()
        {
            // Created here and getter-only, so SubItems is never null and children are added to
            // it.
            SubItems = new List<ISelectSystemCompositionItem>();
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public IList<ISelectSystemCompositionItem> SubItems { get; }
    }
}
