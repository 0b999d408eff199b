/*
 * Holds metadata for each horizontal shaft wall column, read by XmlSerializer into FieldMetaData
 * properties on top of SystemMetaData. Its element names match HorizontalShaftWallSystemData one
 * for one, from FramingCode through Cavity1InsulType, so each data value has a metadata entry
 * under the same XML name. Each public settable property is the one the serializer fills. The
 * explicit interface member beside it returns that same object as IFieldMetaData and is hidden
 * from the debugger so it does not show twice.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

public class HorizontalShaftWallSystemMetaData : SystemMetaData, IHorizontalShaftWallSystemMetaData
{
    [XmlElement("FramingCode")]
    public FieldMetaData FramingCodeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IHorizontalShaftWallSystemMetaData.FramingCodeField => FramingCodeField;

    [XmlElement("FireFP")]
    public FieldMetaData FireFpField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IHorizontalShaftWallSystemMetaData.FireFpField => FireFpField;

    [XmlElement("FireFRL1")]
    public FieldMetaData FireFrl1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IHorizontalShaftWallSystemMetaData.FireFrl1Field => FireFrl1Field;

    /// <summary>
    /// The element FireRISF keeps its capitals in FireRISFField, unlike FireFP and FireFRL1, which
    /// become FireFpField and FireFrl1Field.
    /// </summary>
    [XmlElement("FireRISF")]
    public FieldMetaData FireRISFField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IHorizontalShaftWallSystemMetaData.FireRISFField => FireRISFField;

    [XmlElement("Lining1Type1")]
    public FieldMetaData Lining1Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IHorizontalShaftWallSystemMetaData.Lining1Type1Field => Lining1Type1Field;

    /// <summary>
    /// Lining1 has two type elements here, Lining1Type1 and Lining1Type2, each with its own
    /// metadata.
    /// </summary>
    [XmlElement("Lining1Type2")]
    public FieldMetaData Lining1Type2Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IHorizontalShaftWallSystemMetaData.Lining1Type2Field => Lining1Type2Field;

    [XmlElement("Lining2Type1")]
    public FieldMetaData Lining2Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IHorizontalShaftWallSystemMetaData.Lining2Type1Field => Lining2Type1Field;

    [XmlElement("Cavity1Size")]
    public FieldMetaData Cavity1SizeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IHorizontalShaftWallSystemMetaData.Cavity1SizeField => Cavity1SizeField;

    [XmlElement("Cavity1FramingSize")]
    public FieldMetaData Cavity1FramingSizeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IHorizontalShaftWallSystemMetaData.Cavity1FramingSizeField => Cavity1FramingSizeField;

    [XmlElement("Cavity1InsulType")]
    public FieldMetaData Cavity1InsulTypeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IHorizontalShaftWallSystemMetaData.Cavity1InsulTypeField => Cavity1InsulTypeField;
}
