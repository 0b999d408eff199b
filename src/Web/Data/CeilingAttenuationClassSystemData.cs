/*
 * Holds one attenuation-class ceiling system's values as plain strings, each read from the XML
 * element of the same name, on top of the shared fields it inherits from SystemData.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data
{
    /// <summary>
    /// The debugger shows each instance by its inherited system code and system id.
    /// </summary>
    [DebuggerDisplay("{SystemCode} - {SystemId}")]
    public class CeilingAttenuationClassSystemData : SystemData, ICeilingAttenuationClassSystemData
    {
        [XmlElement("Wrapping1Type1")]
        public string Wrapping1Type1 { get; set; }

        [XmlElement("Lining2Type1")]
        public string Lining2Type1 { get; set; }

        [XmlElement("Lining2Type2")]
        public string Lining2Type2 { get; set; }

        [XmlElement("Cavity2Size")]
        public string Cavity2Size { get; set; }

        [XmlElement("Cavity2InsulType")]
        public string Cavity2InsulType { get; set; }

        [XmlElement("Cavity2InsulCoverage")]
        public string Cavity2InsulCoverage { get; set; }
    }
}
