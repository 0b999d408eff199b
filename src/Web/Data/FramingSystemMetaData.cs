/*
 * Holds, for each column of a framing system record, the metadata that XmlSerializer reads from
 * the same-named XML element into a FieldMetaData. Unlike the wall and ceiling metadata classes,
 * it does not inherit SystemMetaData, so it declares SystemType and Title columns itself. Each
 * column pairs a public settable FieldMetaData property, needed because the serializer cannot
 * construct an interface type, with an explicit IFramingSystemMetaData member exposing the same
 * object as IFieldMetaData. The element names line up one to one with FramingSystemData.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

public class FramingSystemMetaData : IFramingSystemMetaData
{
    /// <summary>
    /// SystemType and Title describe the record's own type and title columns. A missing element
    /// leaves these properties null, not empty.
    /// </summary>
    [XmlElement("SystemType")]
    public FieldMetaData SystemTypeField { get; set; }

    /// <summary>
    /// Explicit implementations are not public members of the class, so XmlSerializer ignores them,
    /// and only the public property above takes part in reading the XML.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.SystemTypeField => SystemTypeField;

    [XmlElement("Title")]
    public FieldMetaData TitleField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.TitleField => TitleField;

    [XmlElement("FramingCode")]
    public FieldMetaData FramingCodeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.FramingCodeField => FramingCodeField;

    /// <summary>
    /// Element FramingID binds to FramingIdField, matching the FramingID element in
    /// FramingSystemData.
    /// </summary>
    [XmlElement("FramingID")]
    public FieldMetaData FramingIdField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.FramingIdField => FramingIdField;

    [XmlElement("FrameWeight")]
    public FieldMetaData FrameWeightField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.FrameWeightField => FrameWeightField;

    [XmlElement("FrameInstalledCost")]
    public FieldMetaData FrameInstalledCostField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.FrameInstalledCostField => FrameInstalledCostField;

    /// <summary>
    /// LoadWu and LoadWs are separate elements with separate metadata. Swapping their attribute
    /// strings would silently attach each description to the other column.
    /// </summary>
    [XmlElement("LoadWu")]
    public FieldMetaData LoadWuField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.LoadWuField => LoadWuField;

    [XmlElement("LoadWs")]
    public FieldMetaData LoadWsField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.LoadWsField => LoadWsField;

    [XmlElement("DesignDeflection")]
    public FieldMetaData DesignDeflectionField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.DesignDeflectionField => DesignDeflectionField;

    /// <summary>
    /// The Frame1 group runs from Frame1Span to Frame1Connection, while Frame2 carries only type,
    /// spacing, span and span type.
    /// </summary>
    [XmlElement("Frame1Span")]
    public FieldMetaData Frame1SpanField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame1SpanField => Frame1SpanField;

    [XmlElement("Frame1SpanType")]
    public FieldMetaData Frame1SpanTypeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame1SpanTypeField => Frame1SpanTypeField;

    [XmlElement("Frame1Config")]
    public FieldMetaData Frame1ConfigField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame1ConfigField => Frame1ConfigField;

    [XmlElement("Frame1Enhance")]
    public FieldMetaData Frame1EnhanceField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame1EnhanceField => Frame1EnhanceField;

    [XmlElement("Frame1Type")]
    public FieldMetaData Frame1TypeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame1TypeField => Frame1TypeField;

    [XmlElement("Frame1Spacing")]
    public FieldMetaData Frame1SpacingField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame1SpacingField => Frame1SpacingField;

    [XmlElement("Frame1Connection")]
    public FieldMetaData Frame1ConnectionField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame1ConnectionField => Frame1ConnectionField;

    /// <summary>
    /// Support1Type1 to Support3Type1 are three distinct elements, each read into its own property.
    /// </summary>
    [XmlElement("Support1Type1")]
    public FieldMetaData Support1Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Support1Type1Field => Support1Type1Field;

    [XmlElement("Support2Type1")]
    public FieldMetaData Support2Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Support2Type1Field => Support2Type1Field;

    [XmlElement("Support3Type1")]
    public FieldMetaData Support3Type1Field { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Support3Type1Field => Support3Type1Field;

    [XmlElement("Frame2Type")]
    public FieldMetaData Frame2TypeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame2TypeField => Frame2TypeField;

    [XmlElement("Frame2Spacing")]
    public FieldMetaData Frame2SpacingField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame2SpacingField => Frame2SpacingField;

    [XmlElement("Frame2Span")]
    public FieldMetaData Frame2SpanField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame2SpanField => Frame2SpanField;

    [XmlElement("Frame2SpanType")]
    public FieldMetaData Frame2SpanTypeField { get; set; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Frame2SpanTypeField => Frame2SpanTypeField;

    [XmlElement("Anchor1Demand")]
    public FieldMetaData Anchor1DemandField { get; set; }

    /// <summary>
    /// Like every explicit member here, it returns null if Anchor1Demand was absent from the XML.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IFieldMetaData IFramingSystemMetaData.Anchor1DemandField => Anchor1DemandField;
}
