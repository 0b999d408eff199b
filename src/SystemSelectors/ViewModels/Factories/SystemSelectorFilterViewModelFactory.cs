/*
 * Builds the discrete, double and int filter view models used by the system selectors, always by
 * delegating to one injected filter view model factory. Most property filters pass a value
 * selector, turn on the match-all item and pick an item generator: a plain sorting string
 * generator, an integer item generator, a fire-resistance-level generator, or a partitioning
 * generator built here. Each partitioning generator is given a fixed sequence of partition
 * selectors: a literal null, in most cases a literal phrase such as "Left bare", then two
 * selectors driven by one quantity regex that differ only in their Invert flag. The regex is
 * created lazily on first use and then shared by every generator this instance builds.
 */
using System;
using System.Text.RegularExpressions;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters.Factories;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class SystemSelectorFilterViewModelFactory : ISystemSelectorFilterViewModelFactory
    {
        private readonly IFilterViewModelFactory filterViewModelFactory;

        /// <summary>
        /// Created lazily by GetQuantityRegex and kept for the instance's lifetime; it stays null
        /// until the first partitioning generator is built.
        /// </summary>
        private Regex quantityRegex;

        public SystemSelectorFilterViewModelFactory(IFilterViewModelFactory filterViewModelFactory)
        {
            this.filterViewModelFactory = filterViewModelFactory ??
                                          throw new ArgumentNullException(nameof(filterViewModelFactory));
        }

        /// <summary>
        /// Numeric filters add nothing here; the selector goes straight to the wrapped factory with
        /// no further options.
        /// </summary>
        public DoubleFilterViewModel<T> CreateDoubleFilterViewModel<T>(Func<T, double> valueSelector)
        {
            return filterViewModelFactory.CreateDoubleFilterViewModel(valueSelector);
        }

        public IntFilterViewModel<T> CreateIntFilterViewModel<T>(Func<T, int> valueSelector)
        {
            return filterViewModelFactory.CreateIntFilterViewModel(valueSelector);
        }

        /// <summary>
        /// Sub type and code filters read members of IFentedorSystem, which is why T is
        /// constrained. Unlike the property filters below, they do not request a match-all item.
        /// </summary>
        public DiscreteFilterViewModel<T, string> CreateSubTypeFilter<T>() where T : IFentedorSystem
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel<T, string>(x => x.SubType, "Select Sub Type");
        }

        public DiscreteFilterViewModel<T, string> CreateSystemCodeFilter<T>() where T : IFentedorSystem
        {
            // Codes go through SortingFilterStringItemGenerator, while sub types get the wrapped
            // factory's default because no generator is passed there.
            return filterViewModelFactory.CreateDiscreteFilterViewModel<T, string>(x => x.Code, "Select Code",
                new SortingFilterStringItemGenerator());
        }

        public DiscreteFilterViewModel<T, string> CreateFireProtectionFilter<T>(Func<T, string> valueSelector)
        {
            // Property filters pass addMatchAllItem so systems with no value for the property
            // can still be picked.
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: new SortingFilterStringItemGenerator());
        }

        /// <summary>
        /// Two overloads share this name and differ only in the selector's return type,
        /// FireResistanceLevel or MasonryFireResistanceLevel. A lambda returning one of those types
        /// binds to the matching overload, and each overload brings its own item generator.
        /// </summary>
        public DiscreteFilterViewModel<T, FireResistanceLevel> CreateFrlFilter<T>(
            Func<T, FireResistanceLevel> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: new FireResistanceLevelFilterItemGenerator());
        }

        public DiscreteFilterViewModel<T, MasonryFireResistanceLevel> CreateFrlFilter<T>(
            Func<T, MasonryFireResistanceLevel> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: new MasonryFireResistanceLevelFilterItemGenerator());
        }

        public DiscreteFilterViewModel<T, int?> CreateRISFFilter<T>(Func<T, int?> valueSelector)
        {
            // Each int? value becomes an IntFilterItemViewModel created with true as its second
            // argument. The explicit type arguments fix the value type to int? for this call.
            return filterViewModelFactory.CreateDiscreteFilterViewModel<T, int?>(valueSelector, addMatchAllItem: true,
                itemGenerator: new DefaultFilterItemGenerator<int?>(x => new IntFilterItemViewModel(x, true)));
        }


        public DiscreteFilterViewModel<T, string> CreateImpactSoundResistantFilter<T>(Func<T, string> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: new SortingFilterStringItemGenerator());
        }

        public DiscreteFilterViewModel<T, string> CreateLiningFilter<T>(Func<T, string> valueSelector)
        {
            // Lining values use the partitioning generator below instead of plain sorting.
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: CreateLiningFilterItemGenerator());
        }

        public PartitioningFilterItemGenerator<string> CreateLiningFilterItemGenerator()
        {
            // Each item is labelled with the string itself and also compared by that same string,
            // so a value such as "2 x 13mm board" both shows and matches as exactly that text.
            Func<string, IDiscreteFilterItemViewModel<string>> createSortingItemViewModel =
                x => new EqualityFilterItemViewModel<string>(x, true, x);

            // Selectors are passed in this order: a literal null, then "Left bare" compared with
            // StringComparer.InvariantCultureIgnoreCase so that "LEFT BARE" equals it, then the
            // quantity regex selector with Invert set, then the same regex without it. The
            // masonry, cladding and insulation type generators repeat this list with only the
            // literal changed.
            return new PartitioningFilterItemGenerator<string>(createSortingItemViewModel,
                new StringPartitionSelector(new LiteralStringFilter((string)null)),
                new StringPartitionSelector(new LiteralStringFilter("Left bare",
                    StringComparer.InvariantCultureIgnoreCase)),
                new SortingStringPartitionSelector(new RegexFilter(GetQuantityRegex()) {Invert = true}),
                new SortingStringPartitionSelector(new RegexFilter(GetQuantityRegex())));
        }

        /// <summary>
        /// Roof lining, floor covering, flooring, moisture barrier and acoustic barrier filters
        /// share the plain SortingFilterStringItemGenerator setup instead of a partitioned one.
        /// </summary>
        public DiscreteFilterViewModel<T, string> CreateRoofLiningFilter<T>(Func<T, string> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: new SortingFilterStringItemGenerator());
        }

        public DiscreteFilterViewModel<T, string> CreateFloorCoveringFilter<T>(Func<T, string> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: new SortingFilterStringItemGenerator());
        }

        public DiscreteFilterViewModel<T, string> CreateFlooringFilter<T>(Func<T, string> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: new SortingFilterStringItemGenerator());
        }

        public DiscreteFilterViewModel<T, string> CreateMasonryFilter<T>(Func<T, string> valueSelector)
        {
            // Masonry, cladding, insulation type and insulation coverage follow the lining
            // pattern, each with its own partitioning generator.
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: CreateMasonryFilterItemGenerator());
        }

        public PartitioningFilterItemGenerator<string> CreateMasonryFilterItemGenerator()
        {
            Func<string, IDiscreteFilterItemViewModel<string>> createSortingItemViewModel =
                x => new EqualityFilterItemViewModel<string>(x, true, x);

            return new PartitioningFilterItemGenerator<string>(createSortingItemViewModel,
                new StringPartitionSelector(new LiteralStringFilter((string)null)),
                new StringPartitionSelector(new LiteralStringFilter("Any masonry",
                    StringComparer.InvariantCultureIgnoreCase)),
                new SortingStringPartitionSelector(new RegexFilter(GetQuantityRegex()) {Invert = true}),
                new SortingStringPartitionSelector(new RegexFilter(GetQuantityRegex())));
        }

        public DiscreteFilterViewModel<T, string> CreateMoistureBarrierFilter<T>(Func<T, string> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: new SortingFilterStringItemGenerator());
        }

        public DiscreteFilterViewModel<T, string> CreateAcousticBarrierFilter<T>(Func<T, string> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: new SortingFilterStringItemGenerator());
        }

        public DiscreteFilterViewModel<T, string> CreateCladdingFilter<T>(Func<T, string> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: CreateCladdingFilterItemGenerator());
        }

        public PartitioningFilterItemGenerator<string> CreateCladdingFilterItemGenerator()
        {
            Func<string, IDiscreteFilterItemViewModel<string>> createSortingItemViewModel =
                x => new EqualityFilterItemViewModel<string>(x, true, x);

            return new PartitioningFilterItemGenerator<string>(createSortingItemViewModel,
                new StringPartitionSelector(new LiteralStringFilter((string)null)),
                new StringPartitionSelector(new LiteralStringFilter("Any cladding",
                    StringComparer.InvariantCultureIgnoreCase)),
                new SortingStringPartitionSelector(new RegexFilter(GetQuantityRegex()) {Invert = true}),
                new SortingStringPartitionSelector(new RegexFilter(GetQuantityRegex())));
        }

        public DiscreteFilterViewModel<T, int?> CreateCavitySizeFilter<T>(Func<T, int?> valueSelector)
        {
            IDiscreteFilterItemViewModel<int?> CreateFilterItemViewModel(int? x)
            {
                // x?.ToString() leaves the label null for a null value instead of throwing, so the
                // null item is still built. For example, 90 gives the label "90" and the value 90.
                return new EqualityFilterItemViewModel<int?>(x?.ToString(), true, x);
            }

            return filterViewModelFactory.CreateDiscreteFilterViewModel<T, int?>(valueSelector, addMatchAllItem: true,
                itemGenerator: new DefaultFilterItemGenerator<int?>(CreateFilterItemViewModel));
        }

        public DiscreteFilterViewModel<T, int?> CreateCavityStudSizeFilter<T>(Func<T, int?> valueSelector)
        {
            IDiscreteFilterItemViewModel<int?> CreateFilterItemViewModel(int? x)
            {
                return new EqualityFilterItemViewModel<int?>(x?.ToString(), true, x);
            }
            return filterViewModelFactory.CreateDiscreteFilterViewModel<T, int?>(valueSelector, addMatchAllItem: true,
                itemGenerator: new DefaultFilterItemGenerator<int?>(CreateFilterItemViewModel));
        }

        public DiscreteFilterViewModel<T, string> CreateInsulationTypeFilter<T>(Func<T, string> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: CreateInsulationTypeFilterItemGenerator());
        }

        public PartitioningFilterItemGenerator<string> CreateInsulationTypeFilterItemGenerator()
        {
            Func<string, IDiscreteFilterItemViewModel<string>> createSortingItemViewModel =
                x => new EqualityFilterItemViewModel<string>(x, true, x);

            return new PartitioningFilterItemGenerator<string>(createSortingItemViewModel,
                new StringPartitionSelector(new LiteralStringFilter((string)null)),
                new StringPartitionSelector(new LiteralStringFilter("No insulation",
                    StringComparer.InvariantCultureIgnoreCase)),
                new SortingStringPartitionSelector(new RegexFilter(GetQuantityRegex()) {Invert = true}),
                new SortingStringPartitionSelector(new RegexFilter(GetQuantityRegex())));
        }

        public DiscreteFilterViewModel<T, string> CreateInsulationCoverageFilter<T>(Func<T, string> valueSelector)
        {
            return filterViewModelFactory.CreateDiscreteFilterViewModel(valueSelector, addMatchAllItem: true,
                itemGenerator: CreateInsulationCoverageFilterItemGenerator());
        }

        public PartitioningFilterItemGenerator<string> CreateInsulationCoverageFilterItemGenerator()
        {
            Func<string, IDiscreteFilterItemViewModel<string>> createSortingItemViewModel =
                x => new EqualityFilterItemViewModel<string>(x, true, x);

            // Unlike the other partitioning generators, this one has no literal selector, only
            // null followed by the inverted and the plain quantity regex selectors.
            return new PartitioningFilterItemGenerator<string>(createSortingItemViewModel,
                new StringPartitionSelector(new LiteralStringFilter((string)null)),
                new SortingStringPartitionSelector(new RegexFilter(GetQuantityRegex()) {Invert = true}),
                new SortingStringPartitionSelector(new RegexFilter(GetQuantityRegex())));
        }

        /// <summary>
        /// Returns the cached regex and creates it on the first call through the null-coalescing
        /// assignment, so every RegexFilter built by this instance gets the same Regex object. The
        /// pattern needs a leading digit run, then " x ", then at least one more character: "2 x
        /// 13mm board" matches with Qty = "2", and so does "2 X board" because of IgnoreCase, while
        /// "13mm board" and "2x board" do not.
        /// </summary>
        private Regex GetQuantityRegex()
        {
            return quantityRegex ?? (quantityRegex =
                       new Regex(@"^(?<Qty>\d+) x .+", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant));
        }
    }
}
