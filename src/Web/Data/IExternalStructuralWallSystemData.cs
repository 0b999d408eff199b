namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information for an external structural wall system.
/// </summary>
public interface IExternalStructuralWallSystemData : ISystemData
{
    /// <summary>
    /// Exposes only fire, R-value and lining and centre fields; it has no framing code or cavity
    /// values.
    /// </summary>
    string FireFp { get; }

    string FireFrl1 { get; }

    string TotalRValueS { get; }

    string Lining1Type1 { get; }

    string Centre1Type1 { get; }

    string Centre2Type1 { get; }
}
