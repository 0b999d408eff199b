/*
 * Builds the DataGrid columns for a table of framing systems, picking a column set from the
 * concrete kind of type info it receives. The override tests the runtime type and hands off to one
 * typed overload per framing system kind. Each overload lazily yields text columns in display
 * order, all produced by the base factory's CreateTextColumn. Every column takes its header from a
 * field's Name on the type info, a property name on the matching model type captured with nameof,
 * and a star width that shares the grid's free width by weight. This class holds no fields of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Views;

/// <summary>
/// Closes the generic factory over IFentedorFramingSystemTypeInfo, so a caller holding only the
/// interface goes through the override. Code that already knows the concrete type info can call a
/// typed overload directly and skip the type tests.
/// </summary>
public class FentedorFramingSystemDataGridColumnFactory : DataGridColumnFactory<IFentedorFramingSystemTypeInfo>
{
    /// <summary>
    /// The type tests and the throw run as soon as this is called, because this method is not an
    /// iterator. The overload it returns is one, so no column exists until the sequence is
    /// enumerated, and each enumeration builds a fresh set. A null typeInfo matches no pattern and
    /// ends at the NotSupportedException.
    /// </summary>
    public override IEnumerable<DataGridColumn> CreateColumnsFor(IFentedorFramingSystemTypeInfo typeInfo, DataGrid dataGrid)
    {
        // Tests run top to bottom and the first match wins. Should one of these type info types
        // derive from another in the list, the derived one must be tested first, or it would get
        // the base kind's columns.
        if (typeInfo is InternalSteelStudWallFramingSystemTypeInfo internalSteelStudWallInfo)
        {
            // The pattern variable is statically typed as the concrete type info, so overload
            // resolution binds this call to the typed overload below instead of recursing into
            // this method.
            return CreateColumnsFor(internalSteelStudWallInfo, dataGrid);
        }
        
        if (typeInfo is MasonryWallFramingSystemWithStudsTypeInfo masonryWallInfoWithStuds)
        {
            return CreateColumnsFor(masonryWallInfoWithStuds, dataGrid);
        }
        
        if (typeInfo is MasonryWallFramingSystemWithFurringChannelsTypeInfo masonryWallInfoWithFurringChannels)
        {
            return CreateColumnsFor(masonryWallInfoWithFurringChannels, dataGrid);
        }
        
        if (typeInfo is MasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo masonryWallInfoWithFurringChannelsAndStuds)
        {
            return CreateColumnsFor(masonryWallInfoWithFurringChannelsAndStuds, dataGrid);
        }
        
        if (typeInfo is ShaftWallFramingSystemTypeInfo shaftWallInfo)
        {
            return CreateColumnsFor(shaftWallInfo, dataGrid);
        }

        if (typeInfo is SuspendedCeilingFramingSystemTypeInfo suspendedCeilingInfo)
        {
            return CreateColumnsFor(suspendedCeilingInfo, dataGrid);
        }

        if (typeInfo is SuspendedCeilingFramingSystemWithTopCrossRailTypeInfo suspendedCeilingWithTopCrossRailInfo)
        {
            return CreateColumnsFor(suspendedCeilingWithTopCrossRailInfo, dataGrid);
        }

        if (typeInfo is HorizontalSteelStudCeilingFramingSystemTypeInfo horizontalSteelStudCeilingInfo)
        {
            return CreateColumnsFor(horizontalSteelStudCeilingInfo, dataGrid);
        }

        if (typeInfo is HorizontalShaftWallFramingSystemTypeInfo horizontalShaftWallInfo)
        {
            return CreateColumnsFor(horizontalShaftWallInfo, dataGrid);
        }

        // Adding a framing system kind needs both a typed overload and a branch above. Without the
        // branch, the new kind reaches this exception at run time.
        throw new NotSupportedException("Unsupported framing system type info.");
    }
    
    /// <summary>
    /// Yields seven columns whose star weights sum to 1+1+2+1+2+2+2 = 11. By weight alone, 1100 px
    /// of free width gives LoadWs 100 px and StudType 200 px. Only this overload passes a trailing
    /// number to CreateTextColumn, and its meaning lies in the base factory.
    /// </summary>
    public IEnumerable<DataGridColumn> CreateColumnsFor(InternalSteelStudWallFramingSystemTypeInfo typeInfo, DataGrid dataGrid)
    {
        // The header is read at run time from the Name of the type info's field. The second
        // argument is fixed at compile time by nameof, so renaming the model property updates the
        // string, and removing it stops compilation.
        yield return CreateTextColumn(typeInfo.LoadWsField.Name, nameof(InternalSteelStudWallFramingSystem.LoadWs), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star), 91);
        
        yield return CreateTextColumn(typeInfo.MaxWallHeightField.Name, nameof(InternalSteelStudWallFramingSystem.MaxWallHeight), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star), 72);

        // Weight 2 makes the stud type column twice as wide as the weight-1 load and height
        // columns.
        yield return CreateTextColumn(typeInfo.StudTypeField.Name, nameof(InternalSteelStudWallFramingSystem.StudType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star), 36);

        yield return CreateTextColumn(typeInfo.StudSpacingField.Name, nameof(InternalSteelStudWallFramingSystem.StudSpacing), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star), 55);

        yield return CreateTextColumn(typeInfo.HeadTrackField.Name, nameof(InternalSteelStudWallFramingSystem.HeadTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star), 40);

        yield return CreateTextColumn(typeInfo.BaseTrackField.Name, nameof(InternalSteelStudWallFramingSystem.BaseTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star), 41);

        yield return CreateTextColumn(typeInfo.NoggingTrackField.Name, nameof(InternalSteelStudWallFramingSystem.NoggingTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star), 57);
    }
    
    /// <summary>
    /// Same seven columns and weights as the internal stud wall, but bound to
    /// MasonryWallFramingSystemWithStuds property names. Nothing extra is passed after the width,
    /// unlike the internal stud wall columns.
    /// </summary>
    public IEnumerable<DataGridColumn> CreateColumnsFor(MasonryWallFramingSystemWithStudsTypeInfo typeInfo, DataGrid dataGrid)
    {
        // The nameof targets are taken from MasonryWallFramingSystemWithStuds, not from the
        // internal stud wall model. A property missing from this model fails to compile here, even
        // if the other model still has it.
        yield return CreateTextColumn(typeInfo.LoadWsField.Name, nameof(MasonryWallFramingSystemWithStuds.LoadWs), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.MaxWallHeightField.Name, nameof(MasonryWallFramingSystemWithStuds.MaxWallHeight), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.StudTypeField.Name, nameof(MasonryWallFramingSystemWithStuds.StudType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.StudSpacingField.Name, nameof(MasonryWallFramingSystemWithStuds.StudSpacing), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.HeadTrackField.Name, nameof(MasonryWallFramingSystemWithStuds.HeadTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.BaseTrackField.Name, nameof(MasonryWallFramingSystemWithStuds.BaseTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.NoggingTrackField.Name, nameof(MasonryWallFramingSystemWithStuds.NoggingTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
    }

    /// <summary>
    /// Five columns with weights 1+2+1+1+2 = 7, with no height or stud columns. FurringChannelType
    /// gets 2/7 of the star width, about 29 percent.
    /// </summary>
    public IEnumerable<DataGridColumn> CreateColumnsFor(MasonryWallFramingSystemWithFurringChannelsTypeInfo typeInfo, DataGrid dataGrid)
    {
        // Every overload in this class leads with LoadWs at weight 1, so the load column always
        // comes first.
        yield return CreateTextColumn(typeInfo.LoadWsField.Name, nameof(MasonryWallFramingSystemWithFurringChannels.LoadWs), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelTypeField.Name, nameof(MasonryWallFramingSystemWithFurringChannels.FurringChannelType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelSpacingField.Name, nameof(MasonryWallFramingSystemWithFurringChannels.FurringChannelSpacing), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelMaxSpanField.Name, nameof(MasonryWallFramingSystemWithFurringChannels.FurringChannelMaxSpan), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            // This anchor and clip column has weight 2, while the suspended ceiling kinds give
            // their AnchorAndClipDemand column weight 1. The property name here also keeps the
            // FurringChannel prefix, which the ceiling models drop.
            yield return CreateTextColumn(typeInfo.FurringChannelAnchorAndClipDemandField.Name, nameof(MasonryWallFramingSystemWithFurringChannels.FurringChannelAnchorAndClipDemand), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
    }
    
    /// <summary>
    /// Eleven columns: load and height first, then the four furring channel columns, then the five
    /// stud wall columns. Weights sum to 1+1+2+1+1+2+2+1+2+2+2 = 17, so each weight-1 column gets
    /// 1/17 of the star width, about 6 percent.
    /// </summary>
    public IEnumerable<DataGridColumn> CreateColumnsFor(MasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo typeInfo, DataGrid dataGrid)
    {
        yield return CreateTextColumn(typeInfo.LoadWsField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.LoadWs), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.MaxWallHeightField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.MaxWallHeight), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelTypeField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.FurringChannelType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelSpacingField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.FurringChannelSpacing), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelMaxSpanField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.FurringChannelMaxSpan), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelAnchorAndClipDemandField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.FurringChannelAnchorAndClipDemand), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.StudTypeField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.StudType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.StudSpacingField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.StudSpacing), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.HeadTrackField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.HeadTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.BaseTrackField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.BaseTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.NoggingTrackField.Name, nameof(MasonryWallFramingSystemWithFurringChannelsAndStuds.NoggingTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
    }

    /// <summary>
    /// Binds to ShaftWallFramingSystem, with the internal stud wall's columns. The seventh column is
    /// EndTrack in place of NoggingTrack. The rows shown with these columns must expose an EndTrack
    /// property for the binding to resolve.
    /// </summary>
    public IEnumerable<DataGridColumn> CreateColumnsFor(ShaftWallFramingSystemTypeInfo typeInfo, DataGrid dataGrid)
    {
        yield return CreateTextColumn(typeInfo.LoadWsField.Name, nameof(ShaftWallFramingSystem.LoadWs), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.MaxWallHeightField.Name, nameof(ShaftWallFramingSystem.MaxWallHeight), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.StudTypeField.Name, nameof(ShaftWallFramingSystem.StudType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.StudSpacingField.Name, nameof(ShaftWallFramingSystem.StudSpacing), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.HeadTrackField.Name, nameof(ShaftWallFramingSystem.HeadTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.BaseTrackField.Name, nameof(ShaftWallFramingSystem.BaseTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.EndTrackField.Name, nameof(ShaftWallFramingSystem.EndTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
    }

    /// <summary>
    /// Six columns with weights 1+2+1+1+2+1 = 8. There is no height column; the span of the furring
    /// channel stands in as the size column for this ceiling kind.
    /// </summary>
    public IEnumerable<DataGridColumn> CreateColumnsFor(SuspendedCeilingFramingSystemTypeInfo typeInfo, DataGrid dataGrid)
    {
        yield return CreateTextColumn(typeInfo.LoadWsField.Name, nameof(SuspendedCeilingFramingSystem.LoadWs), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelTypeField.Name, nameof(SuspendedCeilingFramingSystem.FurringChannelType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelSpacingField.Name, nameof(SuspendedCeilingFramingSystem.FurringChannelSpacing), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelSpanField.Name, nameof(SuspendedCeilingFramingSystem.FurringChannelSpan), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            // FurringChannelSpanType has weight 2 here but weight 1 in the top cross rail
            // overload. The same field therefore takes a different share of width in the two
            // ceiling grids.
            yield return CreateTextColumn(typeInfo.FurringChannelSpanTypeField.Name, nameof(SuspendedCeilingFramingSystem.FurringChannelSpanType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            // The property is named AnchorAndClipDemand without the FurringChannel prefix, unlike
            // the masonry furring channel models. The nameof target must match that shorter name.
            yield return CreateTextColumn(typeInfo.AnchorAndClipDemandField.Name, nameof(SuspendedCeilingFramingSystem.AnchorAndClipDemand), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));
    }

    /// <summary>
    /// Nine columns: load, then the three top cross rail columns, then the same furring channel and
    /// anchor columns as the plain suspended ceiling. Weights sum to 1+2+1+1+2+1+1+1+1 = 11, so
    /// each type column gets 2/11, about 18 percent.
    /// </summary>
    public IEnumerable<DataGridColumn> CreateColumnsFor(SuspendedCeilingFramingSystemWithTopCrossRailTypeInfo typeInfo, DataGrid dataGrid)
    {
        yield return CreateTextColumn(typeInfo.LoadWsField.Name, nameof(SuspendedCeilingFramingSystemWithTopCrossRail.LoadWs), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.TopCrossRailTypeField.Name, nameof(SuspendedCeilingFramingSystemWithTopCrossRail.TopCrossRailType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.TopCrossRailSpanField.Name, nameof(SuspendedCeilingFramingSystemWithTopCrossRail.TopCrossRailSpan), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            // The top cross rail span type is weighted 1, matching the furring channel span type
            // in this overload. Both type columns here carry weight 2.
            yield return CreateTextColumn(typeInfo.TopCrossRailSpanTypeField.Name, nameof(SuspendedCeilingFramingSystemWithTopCrossRail.TopCrossRailSpanType), dataGrid, new DataGridLength(1,DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelTypeField.Name, nameof(SuspendedCeilingFramingSystemWithTopCrossRail.FurringChannelType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelSpacingField.Name, nameof(SuspendedCeilingFramingSystemWithTopCrossRail.FurringChannelSpacing), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelSpanField.Name, nameof(SuspendedCeilingFramingSystemWithTopCrossRail.FurringChannelSpan), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.FurringChannelSpanTypeField.Name, nameof(SuspendedCeilingFramingSystemWithTopCrossRail.FurringChannelSpanType),dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));

            yield return CreateTextColumn(typeInfo.AnchorAndClipDemandField.Name, nameof(SuspendedCeilingFramingSystemWithTopCrossRail.AnchorAndClipDemand), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));
    }

    /// <summary>
    /// The span column binds MaxCeilingSpan, where the wall kinds bind MaxWallHeight. The Perimiter
    /// spelling must match the property names on HorizontalSteelStudCeilingFramingSystem exactly,
    /// because nameof ties the binding path to them. Weights total 1+1+2+1+2+2+2 = 11.
    /// </summary>
    public IEnumerable<DataGridColumn> CreateColumnsFor(HorizontalSteelStudCeilingFramingSystemTypeInfo typeInfo, DataGrid dataGrid)
    {
        yield return CreateTextColumn(typeInfo.LoadWsField.Name, nameof(HorizontalSteelStudCeilingFramingSystem.LoadWs), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));
        
        yield return CreateTextColumn(typeInfo.MaxCeilingSpanField.Name, nameof(HorizontalSteelStudCeilingFramingSystem.MaxCeilingSpan), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));
        
        yield return CreateTextColumn(typeInfo.StudTypeField.Name, nameof(HorizontalSteelStudCeilingFramingSystem.StudType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
        
        yield return CreateTextColumn(typeInfo.StudSpacingField.Name, nameof(HorizontalSteelStudCeilingFramingSystem.StudSpacing), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));
        
        // StudPerimiterConnection appears only in this overload. The horizontal shaft wall keeps
        // the perimeter track column but has no connection column.
        yield return CreateTextColumn(typeInfo.StudPerimiterConnectionField.Name, nameof(HorizontalSteelStudCeilingFramingSystem.StudPerimiterConnection), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
        
        yield return CreateTextColumn(typeInfo.PerimiterTrackField.Name, nameof(HorizontalSteelStudCeilingFramingSystem.PerimiterTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
        
        yield return CreateTextColumn(typeInfo.NoggingTrackField.Name, nameof(HorizontalSteelStudCeilingFramingSystem.NoggingTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
    }

    /// <summary>
    /// Six columns with weights 1+1+2+1+2+2 = 9. The first four match the horizontal ceiling,
    /// including MaxCeilingSpan in place of a wall height. The set ends with the perimeter track
    /// and CHStudEndTrack instead of a connection and nogging column.
    /// </summary>
    public IEnumerable<DataGridColumn> CreateColumnsFor(HorizontalShaftWallFramingSystemTypeInfo typeInfo, DataGrid dataGrid)
    {
        yield return CreateTextColumn(typeInfo.LoadWsField.Name, nameof(HorizontalShaftWallFramingSystem.LoadWs), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));
        
        yield return CreateTextColumn(typeInfo.MaxCeilingSpanField.Name, nameof(HorizontalShaftWallFramingSystem.MaxCeilingSpan), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));
        
        yield return CreateTextColumn(typeInfo.StudTypeField.Name, nameof(HorizontalShaftWallFramingSystem.StudType), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
        
        yield return CreateTextColumn(typeInfo.StudSpacingField.Name, nameof(HorizontalShaftWallFramingSystem.StudSpacing), dataGrid, new DataGridLength(1, DataGridLengthUnitType.Star));
        
        // PerimiterTrack keeps the same spelling as on the horizontal ceiling model, since nameof
        // must match HorizontalShaftWallFramingSystem's property exactly.
        yield return CreateTextColumn(typeInfo.PerimiterTrackField.Name, nameof(HorizontalShaftWallFramingSystem.PerimiterTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
        
        // This is the last column, with 2 of the 9 weights, about 22 percent of star width.
        yield return CreateTextColumn(typeInfo.CHStudEndTrackField.Name, nameof(HorizontalShaftWallFramingSystem.CHStudEndTrack), dataGrid, new DataGridLength(2, DataGridLengthUnitType.Star));
    }
}
