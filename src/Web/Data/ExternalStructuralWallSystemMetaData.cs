/*
 * Holds per-column metadata for an external structural wall system, read by XmlSerializer from XML
 * elements into FieldMetaData properties alongside what SystemMetaData provides. It covers a
 * subset of the external steel wall columns, with no FramingCode, cavity or Lining2 entries. It
 * uses the same pairing: a public settable property for the serializer, and an explicit interface
 * member that returns that same object as IFieldMetaData.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

public class ExternalStructuralWallSystemMetaData : SystemMetaData, IExternalStructuralWallSystemMetaData
{
    [XmlElement("FireFP")]
    public FieldMetaData FireFpField { get; set; }

    /// <summary>
    /// Returns whatever FireFpField holds, which is null when the FireFP element was absent.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalStructuralWallSystemMetaData.FireFpField => FireFpField;

    [XmlElement("FireFRL1")]
    public FieldMetaData FireFrl1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalStructuralWallSystemMetaData.FireFrl1Field => FireFrl1Field;

    [XmlElement("TotalRValueS")]
    public FieldMetaData TotalRValueSField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalStructuralWallSystemMetaData.TotalRValueSField => TotalRValueSField;

    [XmlElement("Lining1Type1")]
    public FieldMetaData Lining1Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalStructuralWallSystemMetaData.Lining1Type1Field => Lining1Type1Field;

    [XmlElement("Centre1Type1")]
    public FieldMetaData Centre1Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalStructuralWallSystemMetaData.Centre1Type1Field => Centre1Type1Field;

    [XmlElement("Centre2Type1")]
    public FieldMetaData Centre2Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IExternalStructuralWallSystemMetaData.Centre2Type1Field => Centre2Type1Field;
}
