/*
 * Builds the WPF DataGrid columns for a catalogue of wall and ceiling systems, choosing the layout
 * from the concrete type of the system type info it is given. The base-typed CreateColumnsFor
 * switches on that runtime type and hands off to one of eleven typed overloads. Each overload is
 * an iterator that yields text columns left to right, with star widths. Each column goes through a
 * small helper for its kind of value, which fixes the header source, right alignment and number
 * format before calling the inherited CreateTextColumn. Headers come from the type info's field
 * objects, while property names are literal strings, so the type info and the grid's row items
 * must agree. This class declares no fields, and the DataGrid is only passed through to
 * CreateTextColumn.
 */
using Fentedor.Revit.SystemSelectors.Model;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Picks a column set by the runtime type of the system type info. Each set is a lazy sequence,
    /// so its columns are built only when the caller enumerates it, and each enumeration builds new
    /// column objects.
    /// </summary>
    public class FentedorSystemDataGridColumnFactory : DataGridColumnFactory<IFentedorSystemTypeInfo>
    {

        /// <summary>
        /// Any type not listed here, and a null typeInfo (which matches no type pattern), falls
        /// through to NotSupportedException. Adding a new system type means adding both a case here
        /// and a matching overload below.
        /// </summary>
        public override IEnumerable<DataGridColumn> CreateColumnsFor(IFentedorSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // Cases are tried top to bottom and the first match wins. If one of these types ever
            // derives from another, the more derived case must stay above its base, or it would
            // get the base's columns.
            switch (typeInfo)
            {
                case InternalSteelStudWallSystemTypeInfo systemTypeInfo:
                    // Overload resolution binds this call to the typed overload below, because
                    // systemTypeInfo has the concrete static type. It does not recurse into this
                    // method.
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                // Each remaining case works the same way: the pattern variable's static type picks
                // the matching typed overload. A type info is tested against these cases in the
                // order written, and evaluation stops at the first case it matches.
                case MasonryWallSystemTypeInfo systemTypeInfo:
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                case ExternalSteelWallSystemTypeInfo systemTypeInfo:
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                // This case leads to the seven-column external structural set, the only wall set
                // without an impact-sound column.
                case ExternalStructuralWallSystemTypeInfo systemTypeInfo:
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                case ShaftWallSystemTypeInfo systemTypeInfo:
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                case CeilingUnderSlabSystemTypeInfo systemTypeInfo:
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                case CeilingUnderJoistSystemTypeInfo systemTypeInfo:
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                case CeilingUnderRoofSystemTypeInfo systemTypeInfo:
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                // This case leads to the four-column attenuation set, the only one of the eleven
                // without a FireProtection column.
                case CeilingAttenuationClassSystemTypeInfo systemTypeInfo:
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                case HorizontalSteelStudCeilingSystemTypeInfo systemTypeInfo:
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                case HorizontalShaftWallSystemTypeInfo systemTypeInfo:
                    return CreateColumnsFor(systemTypeInfo, dataGrid);
                default:
                    // This method contains no yield, so it is not an iterator and the exception is
                    // thrown at the call itself. The typed overloads are iterators, so none of
                    // their body runs until the caller starts enumerating the result.
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// The header text comes from fieldInfo.Name, so the column title follows the catalogue
        /// field rather than the property name string.
        /// </summary>
        private DataGridTextColumn CreateSystemCodeColumn(IFentedorSystemFieldInfo fieldInfo, string propertyName, DataGrid dataGrid, DataGridLength width)
        {
            // No alignment or format argument is passed, so both come from CreateTextColumn. Every
            // one of the eleven typed sets yields this column first.
            return CreateTextColumn(fieldInfo.Name, propertyName, dataGrid, width);
        }

        /// <summary>
        /// Ten of the eleven sets use this helper; only the attenuation set has no fire protection
        /// column. An alignment or format change made here reaches every FireProtection column at
        /// once.
        /// </summary>
        private DataGridTextColumn CreateFireProtectionColumn(IFentedorSystemFieldInfo fieldInfo, string propertyName, DataGrid dataGrid, DataGridLength width)
        {
            return CreateTextColumn(fieldInfo.Name, propertyName, dataGrid, width);
        }

        /// <summary>
        /// This and the rating columns pass isRightAligned: true. Code, fire protection and
        /// impact-sound-resistant columns leave it at CreateTextColumn's default.
        /// </summary>
        private DataGridTextColumn CreateRISFColumn(IFentedorSystemFieldInfo fieldInfo, string propertyName, DataGrid dataGrid, DataGridLength width)
        {
            return CreateTextColumn(fieldInfo.Name, propertyName, dataGrid, width, isRightAligned: true);
        }

        /// <summary>
        /// Every FRL variant uses this one helper: general, load-bearing, non-load-bearing,
        /// masonry-side, sheeted-side, outside, inside, from above and from below. Only the field
        /// and property name differ, so all FRL columns in every set render alike.
        /// </summary>
        private DataGridTextColumn CreateFrlColumn(IFentedorSystemFieldInfo fieldInfo, string propertyName, DataGrid dataGrid, DataGridLength width)
        {
            return CreateTextColumn(fieldInfo.Name, propertyName, dataGrid, width, isRightAligned: true);
        }

        /// <summary>
        /// Rw and RwCtr appear in all eleven sets as adjacent 1-star columns, with Rw yielded first
        /// so it sits on the left.
        /// </summary>
        private DataGridTextColumn CreateRwColumn(IFentedorSystemFieldInfo fieldInfo, string propertyName, DataGrid dataGrid, DataGridLength width)
        {
            return CreateTextColumn(fieldInfo.Name, propertyName, dataGrid, width, isRightAligned: true);
        }

        private DataGridTextColumn CreateRwCtrColumn(IFentedorSystemFieldInfo fieldInfo, string propertyName, DataGrid dataGrid, DataGridLength width)
        {
            return CreateTextColumn(fieldInfo.Name, propertyName, dataGrid, width, isRightAligned: true);
        }

        /// <summary>
        /// Only the internal steel stud, masonry, external steel and shaft wall sets use this
        /// helper, each at 2 stars. The under-slab and under-joist ceiling sets show an Lnw column
        /// instead.
        /// </summary>
        private DataGridTextColumn CreateImpactSoundResistantColumn(IFentedorSystemFieldInfo fieldInfo, string propertyName, DataGrid dataGrid, DataGridLength width)
        {
            return CreateTextColumn(fieldInfo.Name, propertyName, dataGrid, width);
        }

        /// <summary>
        /// Only the under-slab and under-joist ceiling sets use this helper. Unlike the
        /// impact-sound-resistant column it is right aligned, and it is always 1 star wide.
        /// </summary>
        private DataGridTextColumn CreateImpactLnwColumn(IFentedorSystemFieldInfo fieldInfo, string propertyName, DataGrid dataGrid, DataGridLength width)
        {
            return CreateTextColumn(fieldInfo.Name, propertyName, dataGrid, width, isRightAligned: true);
        }

        /// <summary>
        /// "#0.0" always shows exactly one decimal place and at least one integer digit: 250
        /// becomes "250.0", and 0.04 becomes "0.0".
        /// </summary>
        private DataGridTextColumn CreateThicknessColumn(IFentedorSystemFieldInfo fieldInfo, string propertyName, DataGrid dataGrid, DataGridLength width)
        {
            // Thickness appears in all eleven sets at 1 star. It is the last column in every set
            // that has no total R-value, and second to last in the five wall sets.
            return CreateTextColumn(fieldInfo.Name, propertyName, dataGrid, width, isRightAligned: true, stringFormat: "#0.0");
        }

        /// <summary>
        /// Uses the same "#0.0" format as thickness, so for example 2.75 shows with one decimal,
        /// not as "2.75".
        /// </summary>
        private DataGridTextColumn CreateTotalRValueColumn(IFentedorSystemFieldInfo fieldInfo, string propertyName, DataGrid dataGrid, DataGridLength width)
        {
            // Only the five wall sets yield this column, and always last. None of the ceiling,
            // attenuation or horizontal sets shows a total R-value.
            return CreateTextColumn(fieldInfo.Name, propertyName, dataGrid, width, isRightAligned: true, stringFormat: "#0.0");
        }

        /// <summary>
        /// Star widths share the grid's free width in proportion. Here they sum to 12
        /// (1+2+1.5+1.5+1+1+2+1+1), so Code gets 1/12 and FireProtection 2/12 of the width.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(InternalSteelStudWallSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // Each propertyName string must match a property on the row item exactly. The compiler
            // does not check these strings, so renaming that property without updating the string
            // goes unnoticed at build time.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            // typeInfo is read as each yield is reached, not when the overload is called. So the
            // header of each column reflects the field object the type info holds at enumeration
            // time.
            yield return CreateFireProtectionColumn(
                fieldInfo: typeInfo.FireProtectionField,
                propertyName: "FireProtection",
                dataGrid: dataGrid,
                width: new DataGridLength(2.0d, DataGridLengthUnitType.Star));

            // Wall types with two FRL columns give each one 1.5 stars. The yield order here sets
            // the left-to-right column order in the grid.
            yield return CreateFrlColumn(
                fieldInfo: typeInfo.NonLoadBearingFrlField,
                propertyName: "NonLoadBearingFrl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            // LoadBearingFrl comes after NonLoadBearingFrl. Swapping these two yields swaps the
            // grid columns, while each header still follows its own field object. If the grid has
            // 1200 px free for star columns, the 12 stars make one star 100 px, so each FRL column
            // gets 150 px.
            yield return CreateFrlColumn(
                fieldInfo: typeInfo.LoadBearingFrlField,
                propertyName: "LoadBearingFrl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            // The rating columns from here on are 1 star each, so on that 1200 px example Rw and
            // RwCtr get 100 px apiece.
            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            // At 2 stars this column matches FireProtection: 200 px on the 1200 px example, twice
            // the width of any rating column.
            yield return CreateImpactSoundResistantColumn(
                fieldInfo: typeInfo.ImpactSoundResistantField,
                propertyName: "ImpactSoundResistant",
                dataGrid: dataGrid,
                width: new DataGridLength(2.0d, DataGridLengthUnitType.Star));

            // Thickness and TotalRValue close the set at 1 star each. Both get the "#0.0" format
            // through their helpers, so a thickness of 92 shows as "92.0".
            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateTotalRValueColumn(
                fieldInfo: typeInfo.TotalRValueField,
                propertyName: "TotalRValue",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }

        /// <summary>
        /// Masonry has three FRL columns at 1.75 stars each, so the stars total 14.25 and Code gets
        /// about 7% of the width.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(MasonryWallSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // This set yields ten columns, one more than the internal steel stud set because of
            // the third FRL column.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateFireProtectionColumn(
                fieldInfo: typeInfo.FireProtectionField,
                propertyName: "FireProtection",
                dataGrid: dataGrid,
                width: new DataGridLength(2.0d, DataGridLengthUnitType.Star));

            // The general, masonry-side and sheeted-side FRL columns share the same width, so they
            // line up visually as one group.
            yield return CreateFrlColumn(
                fieldInfo: typeInfo.FrlField,
                propertyName: "Frl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.75d, DataGridLengthUnitType.Star));

            // With 14.25 stars on, for example, 1425 px of free width, one star is 100 px, so each
            // of the three FRL columns is 175 px wide and together they take 525 px.
            yield return CreateFrlColumn(
                fieldInfo: typeInfo.MasonrySideFrlField,
                propertyName: "MasonrySideFrl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.75d, DataGridLengthUnitType.Star));

            // SheetedSideFrl is yielded last of the three FRL columns, so it is the rightmost of
            // the group.
            yield return CreateFrlColumn(
                fieldInfo: typeInfo.SheetedSideFrlField,
                propertyName: "SheetedSideFrl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.75d, DataGridLengthUnitType.Star));

            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            // Impact sound resistance keeps its 2 stars here. On the 1425 px example that is 200
            // px, 25 px wider than each FRL column.
            yield return CreateImpactSoundResistantColumn(
                fieldInfo: typeInfo.ImpactSoundResistantField,
                propertyName: "ImpactSoundResistant",
                dataGrid: dataGrid,
                width: new DataGridLength(2.0d, DataGridLengthUnitType.Star));

            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateTotalRValueColumn(
                fieldInfo: typeInfo.TotalRValueField,
                propertyName: "TotalRValue",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }

        /// <summary>
        /// External steel walls show a general FRL plus separate outside and inside FRL columns.
        /// The stars total 13.5.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(ExternalSteelWallSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // This set has the same ten-column shape as masonry, but its FRL group is general,
            // outside and inside, and each FRL column is 1.5 stars rather than 1.75.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateFireProtectionColumn(
                fieldInfo: typeInfo.FireProtectionField,
                propertyName: "FireProtection",
                dataGrid: dataGrid,
                width: new DataGridLength(2.0d, DataGridLengthUnitType.Star));

            yield return CreateFrlColumn(
                fieldInfo: typeInfo.FrlField,
                propertyName: "Frl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            // At 1350 px of free width the 13.5 stars give 100 px per star, so the three FRL
            // columns take 450 px between them.
            yield return CreateFrlColumn(
                fieldInfo: typeInfo.OutsideFrlField,
                propertyName: "OutsideFrl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            // InsideFrl is yielded after OutsideFrl, so it sits to the right of it.
            yield return CreateFrlColumn(
                fieldInfo: typeInfo.InsideFrlField,
                propertyName: "InsideFrl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateImpactSoundResistantColumn(
                fieldInfo: typeInfo.ImpactSoundResistantField,
                propertyName: "ImpactSoundResistant",
                dataGrid: dataGrid,
                width: new DataGridLength(2.0d, DataGridLengthUnitType.Star));

            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateTotalRValueColumn(
                fieldInfo: typeInfo.TotalRValueField,
                propertyName: "TotalRValue",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }

        /// <summary>
        /// External structural walls have no impact-sound column and only one FRL. The stars total
        /// 8.5, so each 1-star column gets about 12% of the width.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(ExternalStructuralWallSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // This set yields seven columns. On 850 px of free width one star is 100 px: Code gets
            // 100 px, FireProtection 200 px and Frl 150 px.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateFireProtectionColumn(
                fieldInfo: typeInfo.FireProtectionField,
                propertyName: "FireProtection",
                dataGrid: dataGrid,
                width: new DataGridLength(2.0d, DataGridLengthUnitType.Star));

            yield return CreateFrlColumn(
                fieldInfo: typeInfo.FrlField,
                propertyName: "Frl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            // The set goes straight from Frl to the two sound ratings. With no impact-sound
            // column, Thickness and TotalRValue follow RwCtr directly.
            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateTotalRValueColumn(
                fieldInfo: typeInfo.TotalRValueField,
                propertyName: "TotalRValue",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }

        /// <summary>
        /// Shaft walls narrow the two FRL columns to 1.25 stars each, giving a total of 11 stars.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(ShaftWallSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // Same nine columns in the same order as the internal steel stud set. Only the two FRL
            // widths differ: 1.25 stars here against 1.5 there.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateFireProtectionColumn(
                fieldInfo: typeInfo.FireProtectionField,
                propertyName: "FireProtection",
                dataGrid: dataGrid,
                width: new DataGridLength(2.0d, DataGridLengthUnitType.Star));

            // On 1100 px of free width the 11 stars make 100 px per star, so each FRL column gets
            // 125 px.
            yield return CreateFrlColumn(
                fieldInfo: typeInfo.NonLoadBearingFrlField,
                propertyName: "NonLoadBearingFrl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.25d, DataGridLengthUnitType.Star));

            yield return CreateFrlColumn(
                fieldInfo: typeInfo.LoadBearingFrlField,
                propertyName: "LoadBearingFrl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.25d, DataGridLengthUnitType.Star));

            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            // Impact sound resistance at 2 stars is 200 px on the 1100 px example, wider than the
            // two FRL columns put together.
            yield return CreateImpactSoundResistantColumn(
                fieldInfo: typeInfo.ImpactSoundResistantField,
                propertyName: "ImpactSoundResistant",
                dataGrid: dataGrid,
                width: new DataGridLength(2.0d, DataGridLengthUnitType.Star));

            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateTotalRValueColumn(
                fieldInfo: typeInfo.TotalRValueField,
                propertyName: "TotalRValue",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }

        /// <summary>
        /// Ceiling sets widen Code to 1.5 and FireProtection to 2.5 stars and add an RISF column.
        /// The stars total 10.5 here.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(CeilingUnderSlabSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // This set yields eight columns. On 1050 px of free width one star is 100 px, so Code
            // is 150 px and FireProtection 250 px.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            yield return CreateFireProtectionColumn(
                fieldInfo: typeInfo.FireProtectionField,
                propertyName: "FireProtection",
                dataGrid: dataGrid,
                width: new DataGridLength(2.5d, DataGridLengthUnitType.Star));

            // RISF sits between FireProtection and Frl in every set that has it: the three
            // ceiling-under sets and the horizontal shaft wall set.
            yield return CreateRISFColumn(
                fieldInfo: typeInfo.RISFField,
                propertyName: "RISF",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            // The single Frl here is 1.5 stars, the same as each of the two FRL columns in the
            // internal steel stud set.
            yield return CreateFrlColumn(
                fieldInfo: typeInfo.FrlField,
                propertyName: "Frl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            // The bound property is "Lnw", not "ImpactLnw", even though the field is
            // ImpactLnwField. Keep this string in step with the row item's property name.
            yield return CreateImpactLnwColumn(
                fieldInfo: typeInfo.ImpactLnwField,
                propertyName: "Lnw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            // Thickness ends this set, as it does in every ceiling set, none of which has a
            // TotalRValue column.
            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }

        /// <summary>
        /// Same columns and widths as the under-slab ceiling set. Changing one without the other
        /// makes the two grids look different.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(CeilingUnderJoistSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // This set yields eight columns in the same order as the under-slab set, including the
            // Lnw column.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            yield return CreateFireProtectionColumn(
                fieldInfo: typeInfo.FireProtectionField,
                propertyName: "FireProtection",
                dataGrid: dataGrid,
                width: new DataGridLength(2.5d, DataGridLengthUnitType.Star));

            yield return CreateRISFColumn(
                fieldInfo: typeInfo.RISFField,
                propertyName: "RISF",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateFrlColumn(
                fieldInfo: typeInfo.FrlField,
                propertyName: "Frl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            // This column is bound to "Lnw", as in the under-slab set, so if that row property is
            // renamed, both strings must change together.
            yield return CreateImpactLnwColumn(
                fieldInfo: typeInfo.ImpactLnwField,
                propertyName: "Lnw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }

        /// <summary>
        /// Like the other ceiling sets but without the Lnw column, so the stars total 9.5.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(CeilingUnderRoofSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // This set yields seven columns. On 950 px of free width one star is 100 px, so Code
            // gets 150 px, FireProtection 250 px and each 1-star column 100 px.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            yield return CreateFireProtectionColumn(
                fieldInfo: typeInfo.FireProtectionField,
                propertyName: "FireProtection",
                dataGrid: dataGrid,
                width: new DataGridLength(2.5d, DataGridLengthUnitType.Star));

            // RISF stays at 1 star here, as in the other ceiling sets, and still comes right after
            // FireProtection.
            yield return CreateRISFColumn(
                fieldInfo: typeInfo.RISFField,
                propertyName: "RISF",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateFrlColumn(
                fieldInfo: typeInfo.FrlField,
                propertyName: "Frl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }

        /// <summary>
        /// Only four 1-star columns, so each gets a quarter of the grid's width. This set has no
        /// fire columns.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(CeilingAttenuationClassSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // With 4 stars on, for example, 800 px of free width, each column is 200 px wide. The
            // set starts with Code and goes straight to the sound ratings.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            // Thickness is the fourth and last column, with the "#0.0" format from its helper.
            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }

        /// <summary>
        /// Shows FRL from above and from below as two columns instead of a single FRL. The stars
        /// total 9.5.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(HorizontalSteelStudCeilingSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // Code goes back to 1 star here while FireProtection keeps the ceiling sets' 2.5
            // stars, and there is no RISF column.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateFireProtectionColumn(
                fieldInfo: typeInfo.FireProtectionField,
                propertyName: "FireProtection",
                dataGrid: dataGrid,
                width: new DataGridLength(2.5d, DataGridLengthUnitType.Star));

            // On 950 px of free width each FRL column gets 150 px. FrlFromAbove is yielded first,
            // so it is the left one of the pair.
            yield return CreateFrlColumn(
                fieldInfo: typeInfo.FrlFromAboveField,
                propertyName: "FrlFromAbove",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            yield return CreateFrlColumn(
                fieldInfo: typeInfo.FrlFromBelowField,
                propertyName: "FrlFromBelow",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            // After the FRL pair the set ends with three 1-star columns: Rw, RwCtr and Thickness.
            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }


        /// <summary>
        /// Mirrors the under-roof ceiling set apart from Code at 1 star, giving a total of 9 stars.
        /// </summary>
        public IEnumerable<DataGridColumn> CreateColumnsFor(HorizontalShaftWallSystemTypeInfo typeInfo, DataGrid dataGrid)
        {
            // This set yields seven columns. On 900 px of free width Code is 100 px,
            // FireProtection 250 px and Frl 150 px.
            yield return CreateSystemCodeColumn(
                fieldInfo: typeInfo.CodeField,
                propertyName: "Code",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateFireProtectionColumn(
                fieldInfo: typeInfo.FireProtectionField,
                propertyName: "FireProtection",
                dataGrid: dataGrid,
                width: new DataGridLength(2.5d, DataGridLengthUnitType.Star));

            // RISF comes before the single Frl column, as in the ceiling-under sets.
            // HorizontalSteelStudCeiling, by contrast, has no RISF and two FRL columns.
            yield return CreateRISFColumn(
                fieldInfo: typeInfo.RISFField,
                propertyName: "RISF",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateFrlColumn(
                fieldInfo: typeInfo.FrlField,
                propertyName: "Frl",
                dataGrid: dataGrid,
                width: new DataGridLength(1.5d, DataGridLengthUnitType.Star));

            yield return CreateRwColumn(
                fieldInfo: typeInfo.RwField,
                propertyName: "Rw",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            yield return CreateRwCtrColumn(
                fieldInfo: typeInfo.RwCtrField,
                propertyName: "RwCtr",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));

            // Thickness closes the set, as it does in every set without a total R-value.
            yield return CreateThicknessColumn(
                fieldInfo: typeInfo.ThicknessField,
                propertyName: "Thickness",
                dataGrid: dataGrid,
                width: new DataGridLength(1.0d, DataGridLengthUnitType.Star));
        }
    }
}
