/*
 * Describes, for each column of an external steel wall system record, the metadata that
 * XmlSerializer reads from the matching XML element into a FieldMetaData, on top of whatever
 * SystemMetaData supplies. Every column appears twice. A public settable property of the concrete
 * FieldMetaData type is the one the serializer fills. An explicit IExternalSteelWallSystemMetaData
 * member hands back that same object as IFieldMetaData. Callers holding only the interface
 * therefore get read-only access, and an element absent from the XML leaves both views null.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

/// <summary>
/// The XML element names, not the property names, bind the data. Renaming a property is harmless,
/// but changing an XmlElement string makes that element stop matching, because XmlSerializer
/// compares names case-sensitively.
/// </summary>
public class ExternalSteelWallSystemMetaData : SystemMetaData, IExternalSteelWallSystemMetaData
{
    [XmlElement("FramingCode")]
    public FieldMetaData FramingCodeField { get; set; }

    /// <summary>
    /// Hidden from the debugger because it returns the same object as the public property just
    /// above, so showing it would list each field twice.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.FramingCodeField => FramingCodeField;

    /// <summary>
    /// Element FireFP binds to FireFpField, whose casing differs from the element name, so search
    /// the XML by the attribute string rather than the property name.
    /// </summary>
    [XmlElement("FireFP")]
    public FieldMetaData FireFpField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.FireFpField => FireFpField;

    [XmlElement("FireFRL1")]
    public FieldMetaData FireFrl1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.FireFrl1Field => FireFrl1Field;

    [XmlElement("FireSide1FRL1")]
    public FieldMetaData FireSide1Frl1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.FireSide1Frl1Field => FireSide1Frl1Field;

    [XmlElement("FireSide2FRL1")]
    public FieldMetaData FireSide2Frl1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.FireSide2Frl1Field => FireSide2Frl1Field;

    [XmlElement("ImpactSoundResistant")]
    public FieldMetaData ImpactSoundResistantField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.ImpactSoundResistantField => ImpactSoundResistantField;

    [XmlElement("TotalRValueS")]
    public FieldMetaData TotalRValueSField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.TotalRValueSField => TotalRValueSField;

    [XmlElement("Lining1Type1")]
    public FieldMetaData Lining1Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.Lining1Type1Field => Lining1Type1Field;

    [XmlElement("Centre1Type1")]
    public FieldMetaData Centre1Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.Centre1Type1Field => Centre1Type1Field;

    [XmlElement("Centre2Type1")]
    public FieldMetaData Centre2Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.Centre2Type1Field => Centre2Type1Field;

    [XmlElement("Lining2Type1")]
    public FieldMetaData Lining2Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.Lining2Type1Field => Lining2Type1Field;

    [XmlElement("Cavity1Size")]
    public FieldMetaData Cavity1SizeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.Cavity1SizeField => Cavity1SizeField;

    [XmlElement("Cavity2Size")]
    public FieldMetaData Cavity2SizeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.Cavity2SizeField => Cavity2SizeField;

    /// <summary>
    /// Cavity2FramingSize and Cavity2InsulType have no Cavity1 counterparts in this class, although
    /// both Cavity1Size and Cavity2Size are present.
    /// </summary>
    [XmlElement("Cavity2FramingSize")]
    public FieldMetaData Cavity2FramingSizeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.Cavity2FramingSizeField => Cavity2FramingSizeField;

    [XmlElement("Cavity2InsulType")]
    public FieldMetaData Cavity2InsulTypeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalSteelWallSystemMetaData.Cavity2InsulTypeField => Cavity2InsulTypeField;
}
