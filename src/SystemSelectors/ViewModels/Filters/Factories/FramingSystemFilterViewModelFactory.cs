/*
 * Builds the filter view models offered for a framing system type. The public dispatcher tests the
 * incoming type info against nine concrete type-info classes in a fixed order and forwards it to
 * the matching typed overload. That overload lazily yields its filters in a set order, each bound
 * to a selector that reads one property of the system interface. Every filter is created through
 * the injected IFilterViewModelFactory and then has UpdateFrom applied with the matching field
 * info from the type info. Discrete string filters each get their own new
 * SortingFilterStringItemGenerator, and integer filters read nullable values through
 * GetValueOrDefault.
 */
using System;
using System.Collections.Generic;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters.Factories
{
    /// <summary>
    /// Stateless apart from the injected factory, so one instance can serve any number of
    /// CreateFiltersFor calls; each call yields newly created view models.
    /// </summary>
    public class FramingSystemFilterViewModelFactory :
        IFramingSystemFilterViewModelFactory
    {
        /// <summary>
        /// Every discrete and integer filter this class returns is created by this factory; this
        /// class only picks selectors, flags and field infos and then applies UpdateFrom.
        /// </summary>
        private readonly IFilterViewModelFactory filterViewModelFactory;

        /// <summary>
        /// The null check fails at construction, so a missing factory is reported here rather than
        /// on the first enumeration of a filter sequence.
        /// </summary>
        public FramingSystemFilterViewModelFactory(
            IFilterViewModelFactory filterViewModelFactory)
        {
            this.filterViewModelFactory = filterViewModelFactory
                ?? throw new ArgumentNullException(
                    nameof(filterViewModelFactory));
        }

        /// <summary>
        /// Because this method uses return rather than yield, the type test and any
        /// NotSupportedException happen immediately on the call. The filters themselves are only
        /// created once the caller enumerates the returned sequence. Returning the typed sequences
        /// as IEnumerable&lt;IFilterViewModel&gt; relies on IEnumerable&lt;T&gt; covariance.
        /// </summary>
        public IEnumerable<IFilterViewModel> CreateFiltersFor(
            IFentedorFramingSystemTypeInfo typeInfo)
        {
            // Tests run top to bottom and the first match wins. If any of these type-info classes
            // derives from another in the list, the derived one must be tested first or it would
            // be routed to its base's overload. Passing the pattern variable, with its concrete
            // static type, selects the typed overload. Passing typeInfo itself would call this
            // method again without end.
            if (typeInfo is InternalSteelStudWallFramingSystemTypeInfo internalSteelStudWall)
            {
                return CreateFiltersFor(internalSteelStudWall);
            }

            if (typeInfo is MasonryWallFramingSystemWithStudsTypeInfo masonryWallWithStuds)
            {
                return CreateFiltersFor(masonryWallWithStuds);
            }

            if (typeInfo is MasonryWallFramingSystemWithFurringChannelsTypeInfo masonryWallWithFurringChannels)
            {
                return CreateFiltersFor(masonryWallWithFurringChannels);
            }

            if (typeInfo is MasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo masonryWallWithFurringChannelsAndStuds)
            {
                return CreateFiltersFor(masonryWallWithFurringChannelsAndStuds);
            }

            if (typeInfo is ShaftWallFramingSystemTypeInfo shaftWall)
            {
                return CreateFiltersFor(shaftWall);
            }

            if (typeInfo is SuspendedCeilingFramingSystemTypeInfo suspendedCeiling)
            {
                return CreateFiltersFor(suspendedCeiling);
            }

            if (typeInfo is SuspendedCeilingFramingSystemWithTopCrossRailTypeInfo suspendedCeilingWithTopCrossRail)
            {
                return CreateFiltersFor(suspendedCeilingWithTopCrossRail);
            }

            if (typeInfo is HorizontalSteelStudCeilingFramingSystemTypeInfo horizontalSteelStudCeiling)
            {
                return CreateFiltersFor(horizontalSteelStudCeiling);
            }

            if (typeInfo is HorizontalShaftWallFramingSystemTypeInfo horizontalShaftWall)
            {
                return CreateFiltersFor(horizontalShaftWall);
            }

            // Reached for any type info not listed above, and also for null, since an is test on
            // null is always false; null therefore gives NotSupportedException rather than
            // ArgumentNullException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Shared path for every discrete filter: the factory builds the view model from the
        /// selector, the match-all flag and the item generator, then UpdateFrom is applied with
        /// fieldInfo before the filter is handed out. The type arguments are usually inferred from
        /// valueSelector at the call site.
        /// </summary>
        private DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(
            Func<T, TValue> valueSelector,
            bool addMatchAllItem,
            IContextualFilterItemGenerator<TValue> itemGenerator,
            IFentedorSystemFieldInfo fieldInfo)
        {
            var vm = filterViewModelFactory
                .CreateDiscreteFilterViewModel<T, TValue>(
                    valueSelector,
                    addMatchAllItem,
                    itemGenerator);

            // Runs after creation and before the caller sees the view model, so every discrete
            // filter leaves this method with its field info already applied.
            vm.UpdateFrom(fieldInfo);

            return vm;
        }

        /// <summary>
        /// The TSystem constraint lets the selector read LoadWu from IFentedorFramingSystem for
        /// every system kind, and the field comes from the type info rather than a separate
        /// argument. Unlike the component filters, which pass true, this one passes false for
        /// addMatchAllItem.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateLoadWuFilter<TSystem>(
            IFentedorFramingSystemTypeInfo typeInfo)
            where TSystem : IFentedorFramingSystem
        {
            return CreateDiscreteFilterViewModel<TSystem, string>(
                x => x.LoadWu,
                false,
                new SortingFilterStringItemGenerator(),
                typeInfo.LoadWuField);
        }

        /// <summary>
        /// Built the same way as the LoadWu filter, with addMatchAllItem false and the field taken
        /// from typeInfo.DesignDeflectionField. Of the overloads below, only the plain suspended
        /// ceiling and the top-cross-rail ceiling leave this filter out.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateDesignDeflectionFilter<TSystem>(
            IFentedorFramingSystemTypeInfo typeInfo)
            where TSystem : IFentedorFramingSystem
        {
            return CreateDiscreteFilterViewModel<TSystem, string>(
                x => x.DesignDeflection,
                false,
                new SortingFilterStringItemGenerator(),
                typeInfo.DesignDeflectionField);
        }

        /// <summary>
        /// Integer filters skip the item generator and match-all flag. The factory builds them from
        /// the selector alone, and then UpdateFrom applies the field info, in the same order as the
        /// discrete path.
        /// </summary>
        private IntFilterViewModel<T> CreateMaxWallHeightFilterViewModel<T>(
            Func<T, int> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            var vm = filterViewModelFactory
                .CreateIntFilterViewModel(valueSelector);

            vm.UpdateFrom(fieldInfo);

            return vm;
        }

        /// <summary>
        /// From here on, each string component filter passes addMatchAllItem as true with a new
        /// SortingFilterStringItemGenerator. These helpers have identical bodies and differ only in
        /// name, so a change to one kind of component filter must be copied to each helper that
        /// should share it.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateStudTypeFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            // TSystem and TValue (string) are inferred from valueSelector, so no explicit type
            // arguments are needed here.
            return CreateDiscreteFilterViewModel(
                valueSelector,
                true,
                new SortingFilterStringItemGenerator(),
                fieldInfo);
        }

        /// <summary>
        /// Same construction as the stud type filter, with addMatchAllItem true. The caller
        /// supplies both the selector and the field info.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateStudSpacingFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                 valueSelector,
                 true,
                 new SortingFilterStringItemGenerator(),
                 fieldInfo);
        }

        /// <summary>
        /// Used only by the horizontal steel stud ceiling overload; the selector and field keep the
        /// spelling they have on the system interface and the type info.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateStudPerimiterConnectionFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                 valueSelector,
                 true,
                 new SortingFilterStringItemGenerator(),
                 fieldInfo);
        }

        /// <summary>
        /// Same construction as the other component filters, with addMatchAllItem true.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateHeadTrackFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                 valueSelector,
                 true,
                 new SortingFilterStringItemGenerator(),
                 fieldInfo);
        }

        /// <summary>
        /// Used by both horizontal overloads, each of which passes a selector reading
        /// PerimiterTrack and the PerimiterTrackField.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreatePerimeterTrackFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                 valueSelector,
                 true,
                 new SortingFilterStringItemGenerator(),
                 fieldInfo);
        }

        /// <summary>
        /// Same construction as the other component filters, with addMatchAllItem true.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateBaseTrackFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                 valueSelector,
                 true,
                 new SortingFilterStringItemGenerator(),
                 fieldInfo);
        }

        /// <summary>
        /// Used by the internal steel stud wall, both stud-bearing masonry walls and the horizontal
        /// steel stud ceiling.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateNoggingTrackFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                 valueSelector,
                 true,
                 new SortingFilterStringItemGenerator(),
                 fieldInfo);
        }

        /// <summary>
        /// Used only by the shaft wall overload, where it takes the last position that nogging
        /// track holds in the other wall overloads.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateEndTrackFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                 valueSelector,
                 true,
                 new SortingFilterStringItemGenerator(),
                 fieldInfo);
        }

        /// <summary>
        /// Used only by the horizontal shaft wall overload, as its final filter.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateCHStudEndTrackFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                 valueSelector,
                 true,
                 new SortingFilterStringItemGenerator(),
                 fieldInfo);
        }

        /// <summary>
        /// Shared by the furring-channel masonry walls and both suspended ceilings, with
        /// addMatchAllItem true.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateFurringChannelTypeFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                  valueSelector,
                  true,
                  new SortingFilterStringItemGenerator(),
                  fieldInfo);
        }

        /// <summary>
        /// Same construction as the furring channel type filter, with addMatchAllItem true.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateFurringChannelSpacingFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                  valueSelector,
                  true,
                  new SortingFilterStringItemGenerator(),
                  fieldInfo);
        }

        /// <summary>
        /// Same body as the other integer helpers. Callers choose which nullable span property to
        /// read: the masonry overloads pass FurringChannelMaxSpan and the suspended ceilings pass
        /// FurringChannelSpan.
        /// </summary>
        private IntFilterViewModel<TSystem> CreateFurringChannelSpanFilter<TSystem>(
            Func<TSystem, int> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            var vm = filterViewModelFactory
               .CreateIntFilterViewModel(valueSelector);

            vm.UpdateFrom(fieldInfo);

            return vm;
        }

        /// <summary>
        /// Same construction as the other component filters, with addMatchAllItem true; used only
        /// by the two suspended ceiling overloads.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateFurringChannelSpanTypeFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                valueSelector,
                true,
                new SortingFilterStringItemGenerator(),
                fieldInfo);
        }


        /// <summary>
        /// Used only by the top-cross-rail ceiling, whose selector converts TopCrossRailType with
        /// ?.ToString() so a missing value reaches the filter as null.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateTopCrossRailTypeFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
               valueSelector,
               true,
               new SortingFilterStringItemGenerator(),
               fieldInfo);
        }

        /// <summary>
        /// Integer filter built like the other span helpers: the factory creates it from the
        /// selector, then UpdateFrom applies the field info.
        /// </summary>
        private IntFilterViewModel<TSystem> CreateTopCrossRailSpanFilter<TSystem>(
            Func<TSystem, int> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            var vm = filterViewModelFactory
                .CreateIntFilterViewModel(valueSelector);

            vm.UpdateFrom(fieldInfo);

            return vm;
        }

        /// <summary>
        /// Same construction as the other component filters, with addMatchAllItem true.
        /// </summary>
        private DiscreteFilterViewModel<TSystem, string> CreateTopCrossRailSpanTypeFilter<TSystem>(
            Func<TSystem, string> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            return CreateDiscreteFilterViewModel(
                 valueSelector,
                true,
                new SortingFilterStringItemGenerator(),
                fieldInfo);
        }

        /// <summary>
        /// Integer filter for the two horizontal overloads, which take MaxCeilingSpan where the
        /// wall overloads take MaxWallHeight.
        /// </summary>
        private IntFilterViewModel<T> CreateMaxCeilingSpanFilterViewModel<T>(
            Func<T, int> valueSelector,
            IFentedorSystemFieldInfo fieldInfo)
        {
            var vm = filterViewModelFactory
                .CreateIntFilterViewModel(valueSelector);

            vm.UpdateFrom(fieldInfo);

            return vm;
        }

        /// <summary>
        /// Iterator method, so each filter is created only when the enumeration reaches its yield.
        /// Enumerating the sequence twice builds a second, separate set of view models. The yield
        /// order sets the filter order: load, deflection, height, then stud, spacing and tracks.
        /// </summary>
        public IEnumerable<IFilterViewModel<IInternalSteelStudWallFramingSystem>> CreateFiltersFor(
            InternalSteelStudWallFramingSystemTypeInfo typeInfo)
        {
            yield return CreateLoadWuFilter<IInternalSteelStudWallFramingSystem>(
                typeInfo);

            yield return CreateDesignDeflectionFilter<IInternalSteelStudWallFramingSystem>(
                 typeInfo);

            // GetValueOrDefault turns a missing height into 0, so a system with no MaxWallHeight
            // is filtered as if its height were 0.
            yield return CreateMaxWallHeightFilterViewModel<IInternalSteelStudWallFramingSystem>(
                x => x.MaxWallHeight.GetValueOrDefault(),
                typeInfo.MaxWallHeightField);

            // ?.ToString() gives null when StudType is absent, so such systems carry a null string
            // into the discrete filter rather than throwing.
            yield return CreateStudTypeFilter<IInternalSteelStudWallFramingSystem>(
                x => x.StudType?.ToString(),
                typeInfo.StudTypeField);

            yield return CreateStudSpacingFilter<IInternalSteelStudWallFramingSystem>(
                x => x.StudSpacing,
                typeInfo.StudSpacingField);

            yield return CreateHeadTrackFilter<IInternalSteelStudWallFramingSystem>(
                x => x.HeadTrack,
                typeInfo.HeadTrackField);

            yield return CreateBaseTrackFilter<IInternalSteelStudWallFramingSystem>(
                x => x.BaseTrack,
                typeInfo.BaseTrackField);

            yield return CreateNoggingTrackFilter<IInternalSteelStudWallFramingSystem>(
                x => x.NoggingTrack,
                typeInfo.NoggingTrackField);
        }

        /// <summary>
        /// Yields the same eight filters in the same order as the internal steel stud wall, bound
        /// to the masonry-with-studs interface and its type info's fields.
        /// </summary>
        public IEnumerable<IFilterViewModel<IMasonryWallFramingSystemWithStuds>> CreateFiltersFor(
            MasonryWallFramingSystemWithStudsTypeInfo typeInfo)
        {
            yield return CreateLoadWuFilter<IMasonryWallFramingSystemWithStuds>(
                typeInfo);

            yield return CreateDesignDeflectionFilter<IMasonryWallFramingSystemWithStuds>(
                typeInfo);

            yield return CreateMaxWallHeightFilterViewModel<IMasonryWallFramingSystemWithStuds>(
                x => x.MaxWallHeight.GetValueOrDefault(),
                typeInfo.MaxWallHeightField);

            yield return CreateStudTypeFilter<IMasonryWallFramingSystemWithStuds>(
                x => x.StudType?.ToString(),
                typeInfo.StudTypeField);

            yield return CreateStudSpacingFilter<IMasonryWallFramingSystemWithStuds>(
                x => x.StudSpacing,
                typeInfo.StudSpacingField);

            yield return CreateHeadTrackFilter<IMasonryWallFramingSystemWithStuds>(
                x => x.HeadTrack,
                typeInfo.HeadTrackField);

            yield return CreateBaseTrackFilter<IMasonryWallFramingSystemWithStuds>(
                x => x.BaseTrack,
                typeInfo.BaseTrackField);

            yield return CreateNoggingTrackFilter<IMasonryWallFramingSystemWithStuds>(
                x => x.NoggingTrack,
                typeInfo.NoggingTrackField);
        }

        /// <summary>
        /// Only five filters: no height or stud filters, just load, deflection and three furring
        /// channel filters. The span is read from FurringChannelMaxSpan, with a missing value
        /// becoming 0.
        /// </summary>
        public IEnumerable<IFilterViewModel<IMasonryWallFramingSystemWithFurringChannels>> CreateFiltersFor(
            MasonryWallFramingSystemWithFurringChannelsTypeInfo typeInfo)
        {
            yield return CreateLoadWuFilter<IMasonryWallFramingSystemWithFurringChannels>(
                typeInfo);

            yield return CreateDesignDeflectionFilter<IMasonryWallFramingSystemWithFurringChannels>(
                typeInfo);

            yield return CreateFurringChannelTypeFilter<IMasonryWallFramingSystemWithFurringChannels>(
                x => x.FurringChannelType,
                typeInfo.FurringChannelTypeField);

            yield return CreateFurringChannelSpacingFilter<IMasonryWallFramingSystemWithFurringChannels>(
                x => x.FurringChannelSpacing,
                typeInfo.FurringChannelSpacingField);

            yield return CreateFurringChannelSpanFilter<IMasonryWallFramingSystemWithFurringChannels>(
                x => x.FurringChannelMaxSpan.GetValueOrDefault(),
                typeInfo.FurringChannelMaxSpanField);
        }

        /// <summary>
        /// Combines both masonry variants into eleven filters: load, deflection and height, then
        /// the three furring channel filters, then stud type, spacing and the three track filters.
        /// </summary>
        public IEnumerable<IFilterViewModel<IMasonryWallFramingSystemWithFurringChannelsAndStuds>> CreateFiltersFor(
            MasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo typeInfo)
        {
            yield return CreateLoadWuFilter<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                typeInfo);

            yield return CreateDesignDeflectionFilter<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                 typeInfo);

            yield return CreateMaxWallHeightFilterViewModel<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                x => x.MaxWallHeight.GetValueOrDefault(),
                typeInfo.MaxWallHeightField);

            yield return CreateFurringChannelTypeFilter<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                x => x.FurringChannelType,
                typeInfo.FurringChannelTypeField);

            yield return CreateFurringChannelSpacingFilter<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                x => x.FurringChannelSpacing,
                typeInfo.FurringChannelSpacingField);

            yield return CreateFurringChannelSpanFilter<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                x => x.FurringChannelMaxSpan.GetValueOrDefault(),
                typeInfo.FurringChannelMaxSpanField);

            yield return CreateStudTypeFilter<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                x => x.StudType?.ToString(),
                typeInfo.StudTypeField);

            yield return CreateStudSpacingFilter<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                x => x.StudSpacing,
                typeInfo.StudSpacingField);

            yield return CreateHeadTrackFilter<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                x => x.HeadTrack,
                typeInfo.HeadTrackField);

            yield return CreateBaseTrackFilter<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                x => x.BaseTrack,
                typeInfo.BaseTrackField);

            yield return CreateNoggingTrackFilter<IMasonryWallFramingSystemWithFurringChannelsAndStuds>(
                x => x.NoggingTrack,
                typeInfo.NoggingTrackField);
        }

        /// <summary>
        /// Same order as the internal steel stud wall, except that the last filter reads EndTrack
        /// rather than NoggingTrack.
        /// </summary>
        public IEnumerable<IFilterViewModel<IShaftWallFramingSystem>> CreateFiltersFor(
            ShaftWallFramingSystemTypeInfo typeInfo)
        {
            yield return CreateLoadWuFilter<IShaftWallFramingSystem>(
                typeInfo);

            yield return CreateDesignDeflectionFilter<IShaftWallFramingSystem>(
                typeInfo);

            yield return CreateMaxWallHeightFilterViewModel<IShaftWallFramingSystem>(
                x => x.MaxWallHeight.GetValueOrDefault(),
                typeInfo.MaxWallHeightField);

            yield return CreateStudTypeFilter<IShaftWallFramingSystem>(
                x => x.StudType?.ToString(),
                typeInfo.StudTypeField);

            yield return CreateStudSpacingFilter<IShaftWallFramingSystem>(
                x => x.StudSpacing,
                typeInfo.StudSpacingField);

            yield return CreateHeadTrackFilter<IShaftWallFramingSystem>(
                x => x.HeadTrack,
                typeInfo.HeadTrackField);

            yield return CreateBaseTrackFilter<IShaftWallFramingSystem>(
                x => x.BaseTrack,
                typeInfo.BaseTrackField);

            yield return CreateEndTrackFilter<IShaftWallFramingSystem>(
                x => x.EndTrack,
                typeInfo.EndTrackField);
        }

        /// <summary>
        /// The only overload without a design deflection filter. The span filter reads
        /// FurringChannelSpan and FurringChannelSpanField, not the MaxSpan pair the masonry walls
        /// use, and a span type filter follows it.
        /// </summary>
        public IEnumerable<IFilterViewModel<ISuspendedCeilingFramingSystem>> CreateFiltersFor(
            SuspendedCeilingFramingSystemTypeInfo typeInfo)
        {
            yield return CreateLoadWuFilter<ISuspendedCeilingFramingSystem>(
                typeInfo);

            yield return CreateFurringChannelTypeFilter<ISuspendedCeilingFramingSystem>(
                x => x.FurringChannelType,
                typeInfo.FurringChannelTypeField);

            yield return CreateFurringChannelSpacingFilter<ISuspendedCeilingFramingSystem>(
                x => x.FurringChannelSpacing,
                typeInfo.FurringChannelSpacingField);

            yield return CreateFurringChannelSpanFilter<ISuspendedCeilingFramingSystem>(
                x => x.FurringChannelSpan.GetValueOrDefault(),
                typeInfo.FurringChannelSpanField);

            yield return CreateFurringChannelSpanTypeFilter<ISuspendedCeilingFramingSystem>(
                x => x.FurringChannelSpanType,
                typeInfo.FurringChannelSpanTypeField);
        }

        /// <summary>
        /// Yields load first, then the three top cross rail filters, then the same four furring
        /// channel filters as the plain suspended ceiling, eight in all; there is no design
        /// deflection filter.
        /// </summary>
        public IEnumerable<IFilterViewModel<ISuspendedCeilingFramingSystemWithTopCrossRail>> CreateFiltersFor(
            SuspendedCeilingFramingSystemWithTopCrossRailTypeInfo typeInfo)
        {
            yield return CreateLoadWuFilter<ISuspendedCeilingFramingSystemWithTopCrossRail>(
                typeInfo);

            yield return CreateTopCrossRailTypeFilter<ISuspendedCeilingFramingSystemWithTopCrossRail>(
                x => x.TopCrossRailType?.ToString(),
                typeInfo.TopCrossRailTypeField);

            // A missing TopCrossRailSpan becomes 0 through GetValueOrDefault, in the same way as
            // the other integer selectors.
            yield return CreateTopCrossRailSpanFilter<ISuspendedCeilingFramingSystemWithTopCrossRail>(
                x => x.TopCrossRailSpan.GetValueOrDefault(),
                typeInfo.TopCrossRailSpanField);

            yield return CreateTopCrossRailSpanTypeFilter<ISuspendedCeilingFramingSystemWithTopCrossRail>(
                x => x.TopCrossRailSpanType,
                typeInfo.TopCrossRailSpanTypeField);

            yield return CreateFurringChannelTypeFilter<ISuspendedCeilingFramingSystemWithTopCrossRail>(
                x => x.FurringChannelType,
                typeInfo.FurringChannelTypeField);

            yield return CreateFurringChannelSpacingFilter<ISuspendedCeilingFramingSystemWithTopCrossRail>(
                x => x.FurringChannelSpacing,
                typeInfo.FurringChannelSpacingField);

            yield return CreateFurringChannelSpanFilter<ISuspendedCeilingFramingSystemWithTopCrossRail>(
                x => x.FurringChannelSpan.GetValueOrDefault(),
                typeInfo.FurringChannelSpanField);

            yield return CreateFurringChannelSpanTypeFilter<ISuspendedCeilingFramingSystemWithTopCrossRail>(
                x => x.FurringChannelSpanType,
                typeInfo.FurringChannelSpanTypeField);
        }

        /// <summary>
        /// Like the wall overloads, but ceiling span replaces wall height. It adds a stud perimeter
        /// connection filter before the perimeter track, and nogging track comes last.
        /// </summary>
        public IEnumerable<IFilterViewModel<IHorizontalSteelStudCeilingFramingSystem>> CreateFiltersFor(
            HorizontalSteelStudCeilingFramingSystemTypeInfo typeInfo)
        {
            yield return CreateLoadWuFilter<IHorizontalSteelStudCeilingFramingSystem>(
                typeInfo);

            yield return CreateDesignDeflectionFilter<IHorizontalSteelStudCeilingFramingSystem>(
                typeInfo);

            yield return CreateMaxCeilingSpanFilterViewModel<IHorizontalSteelStudCeilingFramingSystem>(
                x => x.MaxCeilingSpan.GetValueOrDefault(),
                typeInfo.MaxCeilingSpanField);

            yield return CreateStudTypeFilter<IHorizontalSteelStudCeilingFramingSystem>(
                x => x.StudType?.ToString(),
                typeInfo.StudTypeField);

            yield return CreateStudSpacingFilter<IHorizontalSteelStudCeilingFramingSystem>(
                x => x.StudSpacing,
                typeInfo.StudSpacingField);

            yield return CreateStudPerimiterConnectionFilter<IHorizontalSteelStudCeilingFramingSystem>(
                x => x.StudPerimiterConnection,
                typeInfo.StudPerimiterConnectionField);

            yield return CreatePerimeterTrackFilter<IHorizontalSteelStudCeilingFramingSystem>(
                x => x.PerimiterTrack,
                typeInfo.PerimiterTrackField);

            yield return CreateNoggingTrackFilter<IHorizontalSteelStudCeilingFramingSystem>(
                x => x.NoggingTrack,
                typeInfo.NoggingTrackField);
        }

        /// <summary>
        /// Seven filters: load, deflection, ceiling span, stud type, stud spacing, perimeter track
        /// and the CH stud end track; it has no nogging or perimeter connection filter.
        /// </summary>
        public IEnumerable<IFilterViewModel<IHorizontalShaftWallFramingSystem>> CreateFiltersFor(
            HorizontalShaftWallFramingSystemTypeInfo typeInfo)
        {
            yield return CreateLoadWuFilter<IHorizontalShaftWallFramingSystem>(
                typeInfo);

            yield return CreateDesignDeflectionFilter<IHorizontalShaftWallFramingSystem>(
                typeInfo);

            yield return CreateMaxCeilingSpanFilterViewModel<IHorizontalShaftWallFramingSystem>(
               x => x.MaxCeilingSpan.GetValueOrDefault(),
               typeInfo.MaxCeilingSpanField);

            yield return CreateStudTypeFilter<IHorizontalShaftWallFramingSystem>(
                x => x.StudType?.ToString(),
                typeInfo.StudTypeField);

            yield return CreateStudSpacingFilter<IHorizontalShaftWallFramingSystem>(
                x => x.StudSpacing,
                typeInfo.StudSpacingField);

            yield return CreatePerimeterTrackFilter<IHorizontalShaftWallFramingSystem>(
                x => x.PerimiterTrack,
                typeInfo.PerimiterTrackField);

            yield return CreateCHStudEndTrackFilter<IHorizontalShaftWallFramingSystem>(
                 x => x.CHStudEndTrack,
                 typeInfo.CHStudEndTrackField);
        }
    }
}
