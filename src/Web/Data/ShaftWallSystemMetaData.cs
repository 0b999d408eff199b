/*
 * Lists the field metadata for a shaft wall system, one FieldMetaData per element of
 * ShaftWallSystemData, bound by the same XmlElement names. XmlSerializer sets the public
 * properties, and IShaftWallSystemMetaData consumers receive those same objects through explicit
 * members typed IFieldMetaData. Elements absent from the XML leave their properties null in both
 * views.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Common metadata comes from SystemMetaData; only the shaft-specific fields are added here.
/// </summary>
public class ShaftWallSystemMetaData : SystemMetaData, IShaftWallSystemMetaData
{

	// FramingCode Field Name
	[XmlElement("FramingCode")]
	public FieldMetaData FramingCodeField { get; set; }
	/// <summary>
	/// The interface requires IFieldMetaData, which the public FieldMetaData property cannot
	/// satisfy directly, so this explicit member returns it. It is not a public settable property,
	/// so it plays no part in serialization, and the debugger hides it to avoid a duplicate row.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.FramingCodeField => FramingCodeField;

	// FireFP Field Name
	[XmlElement("FireFP")]
	public FieldMetaData FireFpField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.FireFpField => FireFpField;

	// FireFRL1 Field Name
	[XmlElement("FireFRL1")]
	public FieldMetaData FireFrl1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.FireFrl1Field => FireFrl1Field;

	// FireFRL2 Field Name
	[XmlElement("FireFRL2")]
	public FieldMetaData FireFrl2Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.FireFrl2Field => FireFrl2Field;

	// ImpactSoundResistant Field Name
	[XmlElement("ImpactSoundResistant")]
	public FieldMetaData ImpactSoundResistantField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.ImpactSoundResistantField => ImpactSoundResistantField;

	// TotalRValueS Field Name
	[XmlElement("TotalRValueS")]
	public FieldMetaData TotalRValueSField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.TotalRValueSField => TotalRValueSField;

	// Lining1Type1 Field Name
	[XmlElement("Lining1Type1")]
	public FieldMetaData Lining1Type1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.Lining1Type1Field => Lining1Type1Field;

	// Lining1Type2 Field Name
	[XmlElement("Lining1Type2")]
	public FieldMetaData Lining1Type2Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.Lining1Type2Field => Lining1Type2Field;

	// Lining2Type1 Field Name
	[XmlElement("Lining2Type1")]
	public FieldMetaData Lining2Type1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.Lining2Type1Field => Lining2Type1Field;

	// Lining2Type2 Field Name
	[XmlElement("Lining2Type2")]
	public FieldMetaData Lining2Type2Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.Lining2Type2Field => Lining2Type2Field;

	// Cavity1Size Field Name
	[XmlElement("Cavity1Size")]
	public FieldMetaData Cavity1SizeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.Cavity1SizeField => Cavity1SizeField;

	// Cavity1FramingSize Field Name
	[XmlElement("Cavity1FramingSize")]
	public FieldMetaData Cavity1FramingSizeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.Cavity1FramingSizeField => Cavity1FramingSizeField;

	// Cavity1InsulType Field Name
	[XmlElement("Cavity1InsulType")]
	public FieldMetaData Cavity1InsulTypeField { get; set; }
	/// <summary>
	/// Element names are matched exactly, so "Cavity1InsulType" in the XML must match this
	/// attribute string, including case, for the value to load.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IShaftWallSystemMetaData.Cavity1InsulTypeField => Cavity1InsulTypeField;
}
