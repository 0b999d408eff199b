/*
 * Describes, element by element, the field metadata of a horizontal steel-stud ceiling system so
 * XmlSerializer can fill it from XML. Each public FieldMetaData property is bound by its
 * XmlElement name, and a matching explicit IHorizontalSteelStudCeilingSystemMetaData member
 * returns the same object typed as IFieldMetaData. If an element is missing from the XML, its
 * property stays null and the interface member returns null too.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Common metadata comes from SystemMetaData; only the ceiling-specific fields are added here.
/// </summary>
public class HorizontalSteelStudCeilingSystemMetaData : SystemMetaData, IHorizontalSteelStudCeilingSystemMetaData
{

	// FramingCode Field Name
	[XmlElement("FramingCode")]
	public FieldMetaData FramingCodeField { get; set; }
	/// <summary>
	/// The interface member is typed IFieldMetaData and the serialized property is FieldMetaData,
	/// so an explicit implementation connects the two. It is non-public and get-only, so
	/// XmlSerializer skips it, and the attribute stops the debugger from showing the value twice.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IHorizontalSteelStudCeilingSystemMetaData.FramingCodeField => FramingCodeField;

	// FireFP Field Name
	[XmlElement("FireFP")]
	public FieldMetaData FireFpField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IHorizontalSteelStudCeilingSystemMetaData.FireFpField => FireFpField;

	// FireFRL1 Field Name
	[XmlElement("FireFRL1")]
	public FieldMetaData FireFrl1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IHorizontalSteelStudCeilingSystemMetaData.FireFrl1Field => FireFrl1Field;

	// FireFRL2 Field Name
	[XmlElement("FireFRL2")]
	public FieldMetaData FireFrl2Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IHorizontalSteelStudCeilingSystemMetaData.FireFrl2Field => FireFrl2Field;

	// Lining1Type1 Field Name
	[XmlElement("Lining1Type1")]
	public FieldMetaData Lining1Type1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IHorizontalSteelStudCeilingSystemMetaData.Lining1Type1Field => Lining1Type1Field;

	// Lining2Type1 Field Name
	[XmlElement("Lining2Type1")]
	public FieldMetaData Lining2Type1Field { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IHorizontalSteelStudCeilingSystemMetaData.Lining2Type1Field => Lining2Type1Field;

	// Cavity1Size Field Name
	[XmlElement("Cavity1Size")]
	public FieldMetaData Cavity1SizeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IHorizontalSteelStudCeilingSystemMetaData.Cavity1SizeField => Cavity1SizeField;

	// Cavity1InsulType Field Name
	[XmlElement("Cavity1InsulType")]
	public FieldMetaData Cavity1InsulTypeField { get; set; }
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	IFieldMetaData IHorizontalSteelStudCeilingSystemMetaData.Cavity1InsulTypeField => Cavity1InsulTypeField;
}
