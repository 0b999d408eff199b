namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information for an external, steel wall system
/// where the steel is both structural and insulating.
/// </summary>
public interface IExternalSteelWallSystemData : ISystemData
{
    /// <summary>
    /// Side 1 and side 2 fire levels are separate values, unlike systems that expose FireFrl2.
    /// </summary>
    string FramingCode { get; }

    string FireFp { get; }

    string FireFrl1 { get; }

    string FireSide1Frl1 { get; }

    string FireSide2Frl1 { get; }

    string ImpactSoundResistant { get; }

    string TotalRValueS { get; }

    string Lining1Type1 { get; }

    string Centre1Type1 { get; }

    string Centre2Type1 { get; }

    string Lining2Type1 { get; }

    string Cavity1Size { get; }

    string Cavity2Size { get; }

    string Cavity2FramingSize { get; }

    string Cavity2InsulType { get; }
}
