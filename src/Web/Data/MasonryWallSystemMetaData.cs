/*
 * Supplies the per-field metadata for a masonry wall system, one FieldMetaData per masonry
 * element, under the same XmlElement names that MasonryWallSystemData uses for its values.
 * XmlSerializer populates the public properties, and code holding IMasonryWallSystemMetaData reads
 * the same instances through explicit IFieldMetaData members, so each field has a single stored
 * object. A missing element leaves both views null. The attribute strings must match the XML
 * exactly, because an element whose name does not match is not bound.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Builds on SystemMetaData for the shared metadata. Unlike the steel-stud metadata, it has no
/// FireFRL2 field but adds the per-side, centre and second-cavity fields.
/// </summary>
public class MasonryWallSystemMetaData : SystemMetaData, IMasonryWallSystemMetaData
{

	// FramingCode Field Name
	[XmlElement("FramingCode")]
	public FieldMetaData FramingCodeField { get; set; }
	/// <summary>
	/// Explicit implementation is required because the interface exposes IFieldMetaData, while
	/// XmlSerializer needs the concrete FieldMetaData type on a public settable property. This
	/// get-only member is not serialized, and the debugger attribute hides it so the field is not
	/// listed twice.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.FramingCodeField => FramingCodeField;

	// FireFP Field Name
	[XmlElement("FireFP")]
	public FieldMetaData FireFpField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.FireFpField => FireFpField;

	// FireFRL1 Field Name
	[XmlElement("FireFRL1")]
	public FieldMetaData FireFrl1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.FireFrl1Field => FireFrl1Field;

	// FireSide1FRL1 Field Name
	[XmlElement("FireSide1FRL1")]
	public FieldMetaData FireSide1Frl1Field { get; set; }
	/// <summary>
	/// FireSide1FRL1 and FireSide2FRL1 are separate elements, each with its own property pair, so
	/// changing one name does not affect the other.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.FireSide1Frl1Field => FireSide1Frl1Field;

	// FireSide2FRL1 Field Name
	[XmlElement("FireSide2FRL1")]
	public FieldMetaData FireSide2Frl1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.FireSide2Frl1Field => FireSide2Frl1Field;

	// ImpactSoundResistant Field Name
	[XmlElement("ImpactSoundResistant")]
	public FieldMetaData ImpactSoundResistantField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.ImpactSoundResistantField => ImpactSoundResistantField;

	// TotalRValueS Field Name
	[XmlElement("TotalRValueS")]
	public FieldMetaData TotalRValueSField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.TotalRValueSField => TotalRValueSField;

	// Lining1Type1 Field Name
	[XmlElement("Lining1Type1")]
	public FieldMetaData Lining1Type1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Lining1Type1Field => Lining1Type1Field;

	// Lining1Type2 Field Name
	[XmlElement("Lining1Type2")]
	public FieldMetaData Lining1Type2Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Lining1Type2Field => Lining1Type2Field;

	// Centre1Type1 Field Name
	[XmlElement("Centre1Type1")]
	public FieldMetaData Centre1Type1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Centre1Type1Field => Centre1Type1Field;

	// Lining2Type1 Field Name
	[XmlElement("Lining2Type1")]
	public FieldMetaData Lining2Type1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Lining2Type1Field => Lining2Type1Field;

	// Lining2Type2 Field Name
	[XmlElement("Lining2Type2")]
	public FieldMetaData Lining2Type2Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Lining2Type2Field => Lining2Type2Field;

	// Cavity1Size Field Name
	[XmlElement("Cavity1Size")]
	public FieldMetaData Cavity1SizeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Cavity1SizeField => Cavity1SizeField;

	// Cavity1FramingSize Field Name
	[XmlElement("Cavity1FramingSize")]
	public FieldMetaData Cavity1FramingSizeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Cavity1FramingSizeField => Cavity1FramingSizeField;

	// Cavity1InsulType Field Name
	[XmlElement("Cavity1InsulType")]
	public FieldMetaData Cavity1InsulTypeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Cavity1InsulTypeField => Cavity1InsulTypeField;

	// Cavity2Size Field Name
	[XmlElement("Cavity2Size")]
	public FieldMetaData Cavity2SizeField { get; set; }
	/// <summary>
	/// The second-cavity metadata has no counterpart in the steel-stud wall and ceiling classes.
	/// When the XML omits these elements, the three Cavity2 properties stay null.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Cavity2SizeField => Cavity2SizeField;

	// Cavity2FramingSize Field Name
	[XmlElement("Cavity2FramingSize")]
	public FieldMetaData Cavity2FramingSizeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Cavity2FramingSizeField => Cavity2FramingSizeField;

	// Cavity2InsulType Field Name
	[XmlElement("Cavity2InsulType")]
	public FieldMetaData Cavity2InsulTypeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IMasonryWallSystemMetaData.Cavity2InsulTypeField => Cavity2InsulTypeField;
}
