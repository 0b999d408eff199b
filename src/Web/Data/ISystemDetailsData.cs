/*
 * Describes one system in two forms: as raw field metadata, values and notes, and as typed
 * properties. Acoustic ratings are nullable ints and cavity sizes are nullable doubles, so a
 * missing value can be told apart from zero.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines data about a system.
/// </summary>
public interface ISystemDetailsData
{
    IReadOnlyList<IFieldMetaData> Fields { get; }

    /// <summary>
    /// Values and notes are string-to-string maps, while Fields gives the metadata entries as a
    /// list.
    /// </summary>
    IReadOnlyDictionary<string, string> Values { get; }

    IReadOnlyDictionary<string, string> Notes { get; }

    string SystemType { get; }

    string Code { get; }

    string SystemId { get; }

    double SystemThickness { get; }

    string FramingCode { get; }

    /// <summary>
    /// Null when no rating is present, unlike the string AirborneRw of ISystemData.
    /// </summary>
    int? Rw { get; }

    int? RwCtr { get; }

    string FireFrl1 { get; }

    string FireFrl2 { get; }

    string FireSide1Frl1 { get; }

    string FireSide2Frl1 { get; }

    string Lining1Type1 { get; }

    string Lining1Type2 { get; }

    string Centre1Type1 { get; }

    string Centre2Type1 { get; }

    string Lining2Type1 { get; }

    string Lining2Type2 { get; }

    string FramingDes1 { get; }

    string FramingDes2 { get; }

    double? Cavity1Size { get; }

    double? Cavity1FramingSize { get; }

    string Cavity1InsulType { get; }

    double? Cavity2Size { get; }

    double? Cavity2FramingSize { get; }

    string Cavity2InsulType { get; }

    string Cavity2InsulCoverage { get; }
}
