/*
 * Describes one column: XmlSerializer reads its category, display and filter XML attributes into
 * strings, and the element's text into DisplayName.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data;

[DebuggerDisplay("{DisplayName}")]
public class FieldMetaData : IFieldMetaData
{
    /// <summary>
    /// Name carries no XML mapping attribute, unlike the other members.
    /// </summary>
    public string Name { get; set; }

    [XmlAttribute("category")]
    public string Category { get; set; }

    [XmlAttribute("display")]
    public string Display { get; set; }

    [XmlAttribute("filter")]
    public string Filter { get; set; }

    [XmlText]
    public string DisplayName { get; set; }
}
