/*
 * Extends the shared system data with string values for a masonry wall: framing, fire and per-side
 * fire values, sound, R-value, linings, a centre layer and two cavities.
 */
namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information for a masonry wall system.
/// </summary>
public interface IMasonryWallSystemData : ISystemData
{
    string FramingCode { get; }

    string FireFp { get; }

    string FireFrl1 { get; }

    string FireSide1Frl1 { get; }

    string FireSide2Frl1 { get; }

    string ImpactSoundResistant { get; }

    string TotalRValueS { get; }

    string Lining1Type1 { get; }

    string Lining1Type2 { get; }

    string Centre1Type1 { get; }

    string Lining2Type1 { get; }

    string Lining2Type2 { get; }

    /// <summary>
    /// Cavity sizes here are raw strings, unlike the nullable doubles in ISystemDetailsData, so
    /// callers must parse them.
    /// </summary>
    string Cavity1Size { get; }

    string Cavity1FramingSize { get; }

    string Cavity1InsulType { get; }

    string Cavity2Size { get; }

    string Cavity2FramingSize { get; }

    string Cavity2InsulType { get; }
}
