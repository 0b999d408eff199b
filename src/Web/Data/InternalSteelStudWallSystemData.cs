/*
 * Holds one internal steel-stud wall system as deserialized from XML, adding wall-specific values
 * to the common fields of SystemData. XmlSerializer binds each string property to the element
 * named in its XmlElement attribute, keeping the text as a raw string with no parsing. An absent
 * element leaves null, and a literal "NA" stays "NA" until a caller applies AsNullIfNA.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

/// <summary>
/// The debugger shows an instance using the inherited SystemCode and SystemId, so a code ABC with
/// id 12 appears as "ABC - 12".
/// </summary>
[DebuggerDisplay("{SystemCode} - {SystemId}")]
public class InternalSteelStudWallSystemData : SystemData, IInternalSteelStudWallSystemData
{

	// FramingCode Attribute
	[XmlElement("FramingCode")]
	public string FramingCode { get; set; }

	// FireFP Attribute
	[XmlElement("FireFP")]
	public string FireFp { get; set; }

	// FireFRL1 Attribute
	[XmlElement("FireFRL1")]
	public string FireFrl1 { get; set; }

	// FireFRL2 Attribute
	[XmlElement("FireFRL2")]
	public string FireFrl2 { get; set; }

	// ImpactSoundResistant Attribute
	[XmlElement("ImpactSoundResistant")]
	public string ImpactSoundResistant { get; set; }

	// TotalRValueS Attribute
	[XmlElement("TotalRValueS")]
	public string TotalRValueS { get; set; }

	// Lining1Type1 Attribute
	[XmlElement("Lining1Type1")]
	public string Lining1Type1 { get; set; }

	// Lining1Type2 Attribute
	[XmlElement("Lining1Type2")]
	public string Lining1Type2 { get; set; }

	// Lining2Type1 Attribute
	[XmlElement("Lining2Type1")]
	public string Lining2Type1 { get; set; }

	// Lining2Type2 Attribute
	[XmlElement("Lining2Type2")]
	public string Lining2Type2 { get; set; }

	// Cavity1Size Attribute
	[XmlElement("Cavity1Size")]
	public string Cavity1Size { get; set; }

	// Cavity1FramingSize Attribute
	[XmlElement("Cavity1FramingSize")]
	public string Cavity1FramingSize { get; set; }

	// Cavity1InsulType Attribute
	[XmlElement("Cavity1InsulType")]
	public string Cavity1InsulType { get; set; }
}
