/*
 * Holds one masonry wall system read from XML, extending SystemData with masonry values kept as
 * raw strings. Compared with the steel-stud wall data, it also records per-side fire ratings, a
 * centre layer and a second cavity, each bound by its XmlElement name. Absent elements deserialize
 * to null, while the text "NA" is kept as is until AsNullIfNA turns it into null.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

/// <summary>
/// The debugger label joins the inherited SystemCode and SystemId with a dash, e.g. "M1 - 7". The
/// braces hold member names, so renaming either base property means updating this string.
/// </summary>
[DebuggerDisplay("{SystemCode} - {SystemId}")]
public class MasonryWallSystemData : SystemData, IMasonryWallSystemData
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

	// FireSide1FRL1 Attribute
	[XmlElement("FireSide1FRL1")]
	public string FireSide1Frl1 { get; set; }

	// FireSide2FRL1 Attribute
	[XmlElement("FireSide2FRL1")]
	public string FireSide2Frl1 { get; set; }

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

	// Centre1Type1 Attribute
	[XmlElement("Centre1Type1")]
	public string Centre1Type1 { get; set; }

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

	// Cavity2Size Attribute
	[XmlElement("Cavity2Size")]
	public string Cavity2Size { get; set; }

	// Cavity2FramingSize Attribute
	[XmlElement("Cavity2FramingSize")]
	public string Cavity2FramingSize { get; set; }

	// Cavity2InsulType Attribute
	[XmlElement("Cavity2InsulType")]
	public string Cavity2InsulType { get; set; }
}
