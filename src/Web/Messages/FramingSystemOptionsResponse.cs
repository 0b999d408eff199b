using Fentedor.Revit.Web.Data;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Messages
{
    /// <summary>
    /// XML shape of the framing-system options file: one headings element followed by repeated
    /// FentedorFrameSystem elements.
    /// </summary>
    public class FramingSystemOptionsResponse
    {
        [XmlElement("FrameSystemHeadings")]
        public FramingSystemMetaData MetaData { get; set; }

        [XmlElement("FentedorFrameSystem")]
        public FramingSystemData[] Systems { get; set; }
    }
}
