/*
 * Carries a ceiling-under-slab system's values as XML-bound strings on top of SystemData's shared
 * fields. It has the same eleven element names as the joist record.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data
{
    /// <summary>
    /// The debugger shows the inherited system code and id.
    /// </summary>
    [DebuggerDisplay("{SystemCode} - {SystemId}")]
    public class CeilingUnderSlabSystemData : SystemData, ICeilingUnderSlabSystemData
    {
        [XmlElement("FramingCode")]
        public string FramingCode { get; set; }

        /// <summary>
        /// FireFp and FireFrl1 are bound to elements spelled FireFP and FireFRL1. Binding uses the
        /// XmlElement name, so a property rename leaves the XML unchanged only while that name is
        /// kept.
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
