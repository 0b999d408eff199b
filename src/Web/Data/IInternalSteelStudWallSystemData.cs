/*
 * Extends the shared system data with string values for an internal steel stud wall: framing,
 * fire, sound, R-value, two linings per side and the first cavity.
 */
namespace Fentedor.Revit.Web.Data;

public interface IInternalSteelStudWallSystemData : ISystemData
{
    string FramingCode { get; }

    string FireFp { get; }

    string FireFrl1 { get; }

    string FireFrl2 { get; }

    string ImpactSoundResistant { get; }

    string TotalRValueS { get; }

    string Lining1Type1 { get; }

    string Lining1Type2 { get; }

    string Lining2Type1 { get; }

    string Lining2Type2 { get; }

    string Cavity1Size { get; }

    string Cavity1FramingSize { get; }

    string Cavity1InsulType { get; }
}
