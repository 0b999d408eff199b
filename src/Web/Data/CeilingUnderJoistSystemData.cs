/*
 * Carries a ceiling-under-joist system's values as strings bound to XML elements of matching
 * names, extending the shared fields of SystemData.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data
{
    /// <summary>
    /// The debugger labels instances with the inherited system code and id.
    /// </summary>
    [DebuggerDisplay("{SystemCode} - {SystemId}")]
    public class CeilingUnderJoistSystemData : SystemData, ICeilingUnderJoistSystemData
    {
        [XmlElement("FramingCode")]
        public string FramingCode { get; set; }

        /// <summary>
        /// The C# names FireFp and FireFrl1 differ in case from the XML elements FireFP and
        /// FireFRL1. Binding follows the XmlElement name, so a property can be renamed without
        /// changing the XML only while this attribute stays.
        /// </summary>
        [XmlElement("FireFP")]
        public string FireFp { get; set; }

        [XmlElement("FireFRL1")]
        public string FireFrl1 { get; set; }

        [XmlElement("FireRISF")]
        public string FireRISF { get; set; }

        [XmlElement("ImpactLnw")]
        public string ImpactLnw { get; set; }

        [XmlElement("Lining1Type1")]
        public string Lining1Type1 { get; set; }

        [XmlElement("Centre1Type1")]
        public string Centre1Type1 { get; set; }

        [XmlElement("Lining2Type1")]
        public string Lining2Type1 { get; set; }

        [XmlElement("Lining2Type2")]
        public string Lining2Type2 { get; set; }

        [XmlElement("Cavity2Size")]
        public string Cavity2Size { get; set; }

        [XmlElement("Cavity2InsulType")]
        public string Cavity2InsulType { get; set; }
    }
}
