/*
 * Declares the factory that system selectors use to build their filter view models. It covers
 * numeric filters over double or int values, and discrete filters for the properties that system
 * types are filtered on. Each discrete filter method takes a selector that reads the filtered
 * value from an item of type T. The sub-type and system code filters take no selector. Five
 * methods return PartitioningFilterItemGenerator<string> instances for lining, masonry, cladding,
 * insulation type and insulation coverage values.
 */
using System;

using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface ISystemSelectorFilterViewModelFactory
    {
        /// <summary>
        /// The selector maps each item to the double that the filter compares against the entered
        /// value.
        /// </summary>
        DoubleFilterViewModel<T> CreateDoubleFilterViewModel<T>(Func<T, double> valueSelector);
        /// <summary>
        /// Works like the double variant, but the selector yields an int.
        /// </summary>
        IntFilterViewModel<T> CreateIntFilterViewModel<T>(Func<T, int> valueSelector);

        /// <summary>
        /// Constrained to IFentedorSystem because these filters read the sub-type and code every
        /// system has.
        /// </summary>
        DiscreteFilterViewModel<T, string> CreateSubTypeFilter<T>() where T : IFentedorSystem;
        DiscreteFilterViewModel<T, string> CreateSystemCodeFilter<T>() where T : IFentedorSystem;

        #region Fire Protection FRL

        /// <summary>
        /// Fire protection is read as a plain string, unlike the FRL filters below, which take
        /// typed levels.
        /// </summary>
        DiscreteFilterViewModel<T, string> CreateFireProtectionFilter<T>(Func<T, string> valueSelector);
        /// <summary>
        /// These two CreateFrlFilter overloads differ only by value type, so overload resolution
        /// picks one from the selector's return type, FireResistanceLevel or
        /// MasonryFireResistanceLevel.
        /// </summary>
        DiscreteFilterViewModel<T, FireResistanceLevel> CreateFrlFilter<T>(Func<T, FireResistanceLevel> valueSelector);
        DiscreteFilterViewModel<T, MasonryFireResistanceLevel> CreateFrlFilter<T>(Func<T, MasonryFireResistanceLevel> valueSelector);

        #endregion

        /// <summary>
        /// The int? value type lets the selector return null for an item.
        /// </summary>
        DiscreteFilterViewModel<T, int?> CreateRISFFilter<T>(Func<T, int?> valueSelector);
        DiscreteFilterViewModel<T, string> CreateImpactSoundResistantFilter<T>(Func<T, string> valueSelector);

        #region Internal Steel Stud Wall Filters

        DiscreteFilterViewModel<T, string> CreateLiningFilter<T>(Func<T, string> valueSelector);
        /// <summary>
        /// Returns a generator for lining values on its own, apart from the filter built by
        /// CreateLiningFilter.
        /// </summary>
        PartitioningFilterItemGenerator<string> CreateLiningFilterItemGenerator();

        #endregion

        DiscreteFilterViewModel<T, string> CreateRoofLiningFilter<T>(Func<T, string> valueSelector);

        DiscreteFilterViewModel<T, string> CreateFloorCoveringFilter<T>(Func<T, string> valueSelector);

        DiscreteFilterViewModel<T, string> CreateFlooringFilter<T>(Func<T, string> valueSelector);

        #region Masonry Wall Filters

        DiscreteFilterViewModel<T, string> CreateMasonryFilter<T>(Func<T, string> valueSelector);
        PartitioningFilterItemGenerator<string> CreateMasonryFilterItemGenerator();

        DiscreteFilterViewModel<T, string> CreateMoistureBarrierFilter<T>(Func<T, string> valueSelector);
        DiscreteFilterViewModel<T, string> CreateAcousticBarrierFilter<T>(Func<T, string> valueSelector);

        #endregion

        #region External Steel Wall Filters

        DiscreteFilterViewModel<T, string> CreateCladdingFilter<T>(Func<T, string> valueSelector);
        PartitioningFilterItemGenerator<string> CreateCladdingFilterItemGenerator();

        #endregion

        #region Ceiling Attenuation Class Filters

        /// <summary>
        /// Both cavity filters take int? values, so a selector may return null.
        /// </summary>
        DiscreteFilterViewModel<T, int?> CreateCavitySizeFilter<T>(Func<T, int?> valueSelector);
        DiscreteFilterViewModel<T, int?> CreateCavityStudSizeFilter<T>(Func<T, int?> valueSelector);
        /// <summary>
        /// Insulation type and coverage each have a string filter and a matching item generator.
        /// </summary>
        DiscreteFilterViewModel<T, string> CreateInsulationTypeFilter<T>(Func<T, string> valueSelector);
        PartitioningFilterItemGenerator<string> CreateInsulationTypeFilterItemGenerator();
        DiscreteFilterViewModel<T, string> CreateInsulationCoverageFilter<T>(Func<T, string> valueSelector);
        PartitioningFilterItemGenerator<string> CreateInsulationCoverageFilterItemGenerator();

        #endregion
    }
}
