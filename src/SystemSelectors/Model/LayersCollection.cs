using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Layers collection.
    /// </summary>
    [DebuggerDisplay("{DisplayValue}")]
    public class LayersCollection : Fentedor.Revit.SystemSelectors.Model.ILayersCollection, IReadOnlyList<string>, IList<string>
    {
        /// <summary>
        /// Entries may be null, since the indexer setter pads gaps with nulls; every member except
        /// the indexer passes straight through to this list.
        /// </summary>
        private readonly List<string> layers;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LayersCollection()
        {
            // Starts empty, so DisplayValue gives "NA" until a non-null layer is added.
            this.layers = new List<string>();
        }

        /// <summary>
        /// Display value.
        /// </summary>
        public string DisplayValue => string.Join(" plus ", this.layers.Where(x => x != null)).AsNullIfEmpty() ?? "NA";

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>Enumerator.</returns>
        public IEnumerator<string> GetEnumerator()
        {
            return this.layers.GetEnumerator();
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>Enumerator.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Add layer.
        /// </summary>
        /// <param name="item">Layer.</param>
        public void Add(string item)
        {
            this.layers.Add(item);
        }

        /// <summary>
        /// Clear layers.
        /// </summary>
        public void Clear()
        {
            this.layers.Clear();
        }

        /// <summary>
        /// Contains layer.
        /// </summary>
        /// <param name="item">Layer.</param>
        /// <returns>Indicator.</returns>
        public bool Contains(string item)
        {
            return this.layers.Contains(item);
        }

        /// <summary>
        /// Copy layers to array.
        /// </summary>
        /// <param name="array">Array.</param>
        /// <param name="arrayIndex">Array index.</param>
        public void CopyTo(string[] array, int arrayIndex)
        {
            this.layers.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Remove layer.
        /// </summary>
        /// <param name="item">Layer.</param>
        /// <returns>Indicator.</returns>
        public bool Remove(string item)
        {
            return this.layers.Remove(item);
        }

        /// <summary>
        /// Layers count.
        /// </summary>
        public int Count => this.layers.Count;

        /// <summary>
        /// Indicates whether the collection is read only.
        /// </summary>
        public bool IsReadOnly => ((ICollection<string>)this.layers).IsReadOnly;

        /// <summary>
        /// Get layer index.
        /// </summary>
        /// <param name="item">Layer.</param>
        /// <returns>Index.</returns>
        public int IndexOf(string item)
        {
            return this.layers.IndexOf(item);
        }

        /// <summary>
        /// Insert layer.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <param name="item">Item.</param>
        public void Insert(int index, string item)
        {
            this.layers.Insert(index, item);
        }

        /// <summary>
        /// Remove layer.
        /// </summary>
        /// <param name="index">Index.</param>
        public void RemoveAt(int index)
        {
            this.layers.RemoveAt(index);
        }

        /// <summary>
        /// Gets or sets the layer.
        /// </summary>
        /// <param name="index">Layer.</param>
        /// <returns>Layer.</returns>
        public string this[int index]
        {
            get
            {
                // Reading past the end returns null instead of throwing, so callers can ask for a
                // second layer that was never set; a negative index still throws.
                if (index >= this.layers.Count)
                {
                    return null;
                }

                return this.layers[index];
            }

            set
            {
                // Writing past the end grows the list with null placeholders first, so setting
                // index 2 on an empty collection leaves [null, null, value] and Count becomes 3.
                while (index > this.layers.Count - 1)
                {
                    this.layers.Add(null);
                }

                this.layers[index] = value;
            }
        }
    }
}
