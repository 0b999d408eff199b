/*
 * Holds one horizontal shaft wall system record as strings that XmlSerializer reads from named XML
 * elements. It adds framing, fire, lining and cavity columns to those SystemData supplies.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;


/// <summary>
/// SystemCode and SystemId are not declared here, so this debugger label relies on SystemData
/// providing them.
/// </summary>
[DebuggerDisplay("{SystemCode} - {SystemId}")]
public class HorizontalShaftWallSystemData : SystemData, IHorizontalShaftWallSystemData
{
    [XmlElement("FramingCode")]
    public string FramingCode { get; set; }

    [XmlElement("FireFP")]
    public string FireFp { get; set; }

    [XmlElement("FireFRL1")]
    public string FireFrl1 { get; set; }

    [XmlElement("FireRISF")]
    public string FireRISF { get; set; }

    [XmlElement("Lining1Type1")]
    public string Lining1Type1 { get; set; }

    [XmlElement("Lining1Type2")]
    public string Lining1Type2 { get; set; }

    [XmlElement("Lining2Type1")]
    public string Lining2Type1 { get; set; }

    [XmlElement("Cavity1Size")]
    public string Cavity1Size { get; set; }

    [XmlElement("Cavity1FramingSize")]
    public string Cavity1FramingSize { get; set; }

    [XmlElement("Cavity1InsulType")]
    public string Cavity1InsulType { get; set; }
}
