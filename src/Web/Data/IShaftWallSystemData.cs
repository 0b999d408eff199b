namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information for a shaft wall system.
/// </summary>
public interface IShaftWallSystemData : ISystemData
{
    /// <summary>
    /// Values here are kept as strings from the service and are not parsed into numbers.
    /// </summary>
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
