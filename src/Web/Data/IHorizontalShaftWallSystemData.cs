namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information for a shaft wall system.
/// </summary>
public interface IHorizontalShaftWallSystemData : ISystemData
{
    /// <summary>
    /// Uses cavity 1 only, with no cavity 2 values.
    /// </summary>
    string FramingCode { get; }

    string FireFp { get; }

    string FireFrl1 { get; }

    string FireRISF { get; }

    string Lining1Type1 { get; }

    string Lining1Type2 { get; }


    string Lining2Type1 { get; }


    string Cavity1Size { get; }

    string Cavity1FramingSize { get; }

    string Cavity1InsulType { get; }
}
