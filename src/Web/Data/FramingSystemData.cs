/*
 * Holds one framing system record as XmlSerializer reads it, with each child element mapped by
 * name to a string property. Numeric-looking columns such as weight, cost, loads, spans and
 * spacing therefore stay unparsed text. Its element names match those in FramingSystemMetaData,
 * which holds the display and filter metadata for each column.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;


/// <summary>
/// The debugger shows, for example, "FC1 - 12" for FramingCode FC1 and FramingId 12.
/// </summary>
[DebuggerDisplay("{FramingCode} - {FramingId}")]
public class FramingSystemData : IFramingSystemData
{

    [XmlElement("SystemType")]
    public string SystemType { get; set; }

    [XmlElement("Title")]
    public string Title { get; set; }

    [XmlElement("FramingCode")]
    public string FramingCode { get; set; }

    /// <summary>
    /// The XML element is FramingID while the property spells it FramingId, so the attribute string
    /// is what must match the incoming XML.
    /// </summary>
    [XmlElement("FramingID")]
    public string FramingId { get; set; }

    [XmlElement("FrameWeight")]
    public string FrameWeight { get; set; }

    [XmlElement("FrameInstalledCost")]
    public string FrameInstalledCost { get; set; }

    [XmlElement("LoadWu")]
    public string LoadWu { get; set; }


    [XmlElement("LoadWs")]
    public string LoadWs { get; set; }

    [XmlElement("DesignDeflection")]
    public string DesignDeflection { get; set; }

    [XmlElement("Frame1Span")]
    public string Frame1Span { get; set; }

    [XmlElement("Frame1SpanType")]
    public string Frame1SpanType { get; set; }

    [XmlElement("Frame1Config")]
    public string Frame1Config { get; set; }

    [XmlElement("Frame1Enhance")]
    public string Frame1Enhance { get; set; }

    [XmlElement("Frame1Type")]
    public string Frame1Type { get; set; }

    [XmlElement("Frame1Spacing")]
    public string Frame1Spacing { get; set; }

    [XmlElement("Frame1Connection")]
    public string Frame1Connection { get; set; }

    [XmlElement("Support1Type1")]
    public string Support1Type1 { get; set; }

    [XmlElement("Support2Type1")]
    public string Support2Type1 { get; set; }

    [XmlElement("Support3Type1")]
    public string Support3Type1 { get; set; }

    [XmlElement("Frame2Type")]
    public string Frame2Type { get; set; }

    [XmlElement("Frame2Spacing")]
    public string Frame2Spacing { get; set; }

    [XmlElement("Frame2Span")]
    public string Frame2Span { get; set; }

    [XmlElement("Frame2SpanType")]
    public string Frame2SpanType { get; set; }

    [XmlElement("Anchor1Demand")]
    public string Anchor1Demand { get; set; }
}
