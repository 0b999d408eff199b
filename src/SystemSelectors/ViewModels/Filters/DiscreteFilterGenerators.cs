/*
 * Turns a sequence of raw filter values into discrete filter item view models. Every generator
 * first drops duplicate values. The default and fire resistance generators then sort and map each
 * value. PartitioningFilterItemGenerator instead emits values in the order of its partition
 * selectors. All results are deferred LINQ or iterator sequences, so the work, including the item
 * callbacks, reruns each time a result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public class DefaultFilterItemGenerator<TValue>
        : IContextualFilterItemGenerator<TValue>
    {
        private readonly Func<TValue, IDiscreteFilterItemViewModel<TValue>> itemFunc;

        public DefaultFilterItemGenerator(Func<TValue, IDiscreteFilterItemViewModel<TValue>> itemFunc)
        {
            this.itemFunc = itemFunc ?? throw new ArgumentNullException(nameof(itemFunc));
        }

        /// <summary>
        /// Duplicates are removed with default equality before sorting, so each distinct value
        /// yields exactly one item; an empty input yields an empty sequence.
        /// </summary>
        public IEnumerable<IDiscreteFilterItemViewModel<TValue>> GenerateFilterItemsFor(IEnumerable<TValue> values)
        {
            return values.Distinct().Order()
                .Select(itemFunc);
        }
    }

    public class FireResistanceLevelFilterItemGenerator : IContextualFilterItemGenerator<FireResistanceLevel>
    {
        public IEnumerable<IDiscreteFilterItemViewModel<FireResistanceLevel>> GenerateFilterItemsFor(IEnumerable<FireResistanceLevel> values)
        {
            // Both fire resistance generators mark every item as contextual by passing true.
            return values.Distinct().Order()
                .Select(x => new FireResistanceLevelFilterItemViewModel(x, true));
        }
    }

    public class MasonryFireResistanceLevelFilterItemGenerator
        : IContextualFilterItemGenerator<MasonryFireResistanceLevel>
    {
        public IEnumerable<IDiscreteFilterItemViewModel<MasonryFireResistanceLevel>> GenerateFilterItemsFor(IEnumerable<MasonryFireResistanceLevel> values)
        {
            return values.Distinct().Order()
                .Select(x => new MasonryFireResistanceLevelFilterItemViewModel(x, true));
        }
    }

    public class PartitioningFilterItemGenerator<TValue>
        : IContextualFilterItemGenerator<TValue>
    {
        private readonly Func<TValue, IDiscreteFilterItemViewModel<TValue>> itemFunc;
        /// <summary>
        /// Selectors are applied in array order, so an earlier selector has first claim on a value.
        /// </summary>
        private readonly IPartitionSelector<TValue>[] partitionSelectors;

        public PartitioningFilterItemGenerator(Func<TValue, IDiscreteFilterItemViewModel<TValue>> itemFunc,
            params IPartitionSelector<TValue>[] partitionSelectors)
        {
            if (partitionSelectors == null)
            {
                throw new ArgumentNullException(nameof(partitionSelectors));
            }

            if (partitionSelectors.Length == 0)
            {
                throw new ArgumentException("Value cannot be an empty collection.", nameof(partitionSelectors));
            }

            this.itemFunc = itemFunc ?? throw new ArgumentNullException(nameof(itemFunc));
            this.partitionSelectors = partitionSelectors;
        }

        /// <summary>
        /// Each selector sees only the values no earlier selector claimed, so a value appears at
        /// most once in the output, and values that no selector picks are dropped. Example: input
        /// A, B, A, C, with a first selector that picks B and a second that picks everything,
        /// yields B, A, C.
        /// </summary>
        public IEnumerable<IDiscreteFilterItemViewModel<TValue>> GenerateFilterItemsFor(IEnumerable<TValue> values)
        {
            var valueList = values.Distinct().ToList();

            foreach (var selector in partitionSelectors)
            {
                // The selection is materialized before any removal because a selector may
                // enumerate valueList lazily, and removing from a List while it is being
                // enumerated throws.
                var partitionValues = selector.SelectFrom(valueList).ToList();

                foreach (var item in partitionValues)
                {
                    valueList.Remove(item);
                    yield return itemFunc(item);
                }
            }
        }
    }
}
