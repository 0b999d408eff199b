/*
 * Holds one horizontal steel stud ceiling system record as strings read by XmlSerializer. It adds
 * framing, fire, lining and cavity columns, including both FireFRL1 and FireFRL2, to those
 * SystemData supplies.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;


/// <summary>
/// The label reads SystemCode and SystemId from the SystemData base.
/// </summary>
[DebuggerDisplay("{SystemCode} - {SystemId}")]
public class HorizontalSteelStudCeilingSystemData : SystemData, IHorizontalSteelStudCeilingSystemData
{
    [XmlElement("FramingCode")]
    public string FramingCode { get; set; }

    [XmlElement("FireFP")]
    public string FireFp { get; set; }

    [XmlElement("FireFRL1")]
    public string FireFrl1 { get; set; }

    [XmlElement("FireFRL2")]
    public string FireFrl2 { get; set; }

    [XmlElement("Lining1Type1")]
    public string Lining1Type1 { get; set; }

    [XmlElement("Lining2Type1")]
    public string Lining2Type1 { get; set; }


    [XmlElement("Cavity1Size")]
    public string Cavity1Size { get; set; }

    [XmlElement("Cavity1InsulType")]
    public string Cavity1InsulType { get; set; }
}
