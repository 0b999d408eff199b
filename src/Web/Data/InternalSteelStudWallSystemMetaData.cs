/*
 * Carries the per-field metadata for an internal steel-stud wall system: one FieldMetaData
 * property for each element that InternalSteelStudWallSystemData stores as a string, bound by the
 * same XmlElement names. XmlSerializer fills the public properties, and callers using
 * IInternalSteelStudWallSystemMetaData reach the same objects through explicit members typed
 * IFieldMetaData. The XML is matched on the element names, not the property names: FireFP maps to
 * FireFpField. Renaming a property is therefore harmless, but editing an attribute string leaves
 * that property null.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Extends SystemMetaData, so common metadata is inherited and only the wall-specific fields appear
/// below.
/// </summary>
public class InternalSteelStudWallSystemMetaData : SystemMetaData, IInternalSteelStudWallSystemMetaData
{

	// FramingCode Field Name
	[XmlElement("FramingCode")]
	public FieldMetaData FramingCodeField { get; set; }
	/// <summary>
	/// This explicit member converts the concrete FieldMetaData property to the interface's
	/// IFieldMetaData type. XmlSerializer ignores it because it is not public, and
	/// DebuggerBrowsable Never hides the duplicate in debugger views.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.FramingCodeField => FramingCodeField;

	// FireFP Field Name
	[XmlElement("FireFP")]
	public FieldMetaData FireFpField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.FireFpField => FireFpField;

	// FireFRL1 Field Name
	[XmlElement("FireFRL1")]
	public FieldMetaData FireFrl1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.FireFrl1Field => FireFrl1Field;

	// FireFRL2 Field Name
	[XmlElement("FireFRL2")]
	public FieldMetaData FireFrl2Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.FireFrl2Field => FireFrl2Field;

	// ImpactSoundResistant Field Name
	[XmlElement("ImpactSoundResistant")]
	public FieldMetaData ImpactSoundResistantField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.ImpactSoundResistantField => ImpactSoundResistantField;

	// TotalRValueS Field Name
	[XmlElement("TotalRValueS")]
	public FieldMetaData TotalRValueSField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.TotalRValueSField => TotalRValueSField;

	// Lining1Type1 Field Name
	[XmlElement("Lining1Type1")]
	public FieldMetaData Lining1Type1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.Lining1Type1Field => Lining1Type1Field;

	// Lining1Type2 Field Name
	[XmlElement("Lining1Type2")]
	public FieldMetaData Lining1Type2Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.Lining1Type2Field => Lining1Type2Field;

	// Lining2Type1 Field Name
	[XmlElement("Lining2Type1")]
	public FieldMetaData Lining2Type1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.Lining2Type1Field => Lining2Type1Field;

	// Lining2Type2 Field Name
	[XmlElement("Lining2Type2")]
	public FieldMetaData Lining2Type2Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.Lining2Type2Field => Lining2Type2Field;

	// Cavity1Size Field Name
	[XmlElement("Cavity1Size")]
	public FieldMetaData Cavity1SizeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.Cavity1SizeField => Cavity1SizeField;

	// Cavity1FramingSize Field Name
	[XmlElement("Cavity1FramingSize")]
	public FieldMetaData Cavity1FramingSizeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.Cavity1FramingSizeField => Cavity1FramingSizeField;

	// Cavity1InsulType Field Name
	[XmlElement("Cavity1InsulType")]
	public FieldMetaData Cavity1InsulTypeField { get; set; }
	/// <summary>
	/// Like the other explicit members, it returns whatever the serializer stored, so it is null
	/// when the Cavity1InsulType element was missing.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IInternalSteelStudWallSystemMetaData.Cavity1InsulTypeField => Cavity1InsulTypeField;
}
