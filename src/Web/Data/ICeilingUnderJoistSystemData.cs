namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information for a ceilings under joist system.
/// </summary>
public interface ICeilingUnderJoistSystemData : ISystemData
{
    /// <summary>
    /// Values here are kept as strings from the service and are not parsed into numbers.
    /// </summary>
    string FramingCode { get; }

    string FireFp { get; }

    string FireFrl1 { get; }

    string FireRISF { get; }

    string ImpactLnw { get; }

    string Lining1Type1 { get; }

    string Centre1Type1 { get; }

    string Lining2Type1 { get; }

    string Lining2Type2 { get; }

    string Cavity2Size { get; }

    string Cavity2InsulType { get; }
}
