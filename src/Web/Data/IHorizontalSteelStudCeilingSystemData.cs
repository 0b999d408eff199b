namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information for a steel stud ceiling system.
/// </summary>
public interface IHorizontalSteelStudCeilingSystemData : ISystemData
{
    /// <summary>
    /// Gets the steel stud framing code.
    /// </summary>
    string FramingCode { get; }

    /// <summary>
    /// Values here are kept as strings from the service and are not parsed into numbers.
    /// </summary>
    string FireFp { get; }

    string FireFrl1 { get; }

    string FireFrl2 { get; }

    string Lining1Type1 { get; }

    string Lining2Type1 { get; }

    string Cavity1Size { get; }

    string Cavity1InsulType { get; }
}
