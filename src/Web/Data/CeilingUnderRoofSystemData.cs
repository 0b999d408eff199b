/*
 * Holds a ceiling-under-roof system's values as strings read from XML elements with the same
 * names, adding to the fields inherited from SystemData.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data
{
    /// <summary>
    /// The debugger label uses the inherited code and id.
    /// </summary>
    [DebuggerDisplay("{SystemCode} - {SystemId}")]
    public class CeilingUnderRoofSystemData : SystemData, ICeilingUnderRoofSystemData
    {
        [XmlElement("FramingCode")]
        public string FramingCode { get; set; }

        [XmlElement("FireFP")]
        public string FireFp { get; set; }

        [XmlElement("FireFRL1")]
        public string FireFrl1 { get; set; }

        [XmlElement("FireRISF")]
        public string FireRISF { get; set; }

        [XmlElement("Lining1Type1")]
        public string Lining1Type1 { get; set; }

        /// <summary>
        /// Unlike the joist and slab records, this one carries a second Lining1 type. It has no
        /// ImpactLnw or Centre1Type1 element.
        /// </summary>
        [XmlElement("Lining1Type2")]
        public string Lining1Type2 { get; set; }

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
