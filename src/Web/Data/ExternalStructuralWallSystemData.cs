/*
 * Holds an external structural wall system's six values as XML-bound strings on top of
 * SystemData's shared fields.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data
{
    [DebuggerDisplay("{SystemCode} - {SystemId}")]
    public class ExternalStructuralWallSystemData : SystemData, IExternalStructuralWallSystemData
    {
        /// <summary>
        /// Unlike the steel wall record, this one has no FramingCode element, no per-side fire
        /// elements and no cavity elements.
        /// </summary>
        [XmlElement("FireFP")]
        public string FireFp { get; set; }

        [XmlElement("FireFRL1")]
        public string FireFrl1 { get; set; }

        [XmlElement("TotalRValueS")]
        public string TotalRValueS { get; set; }

        [XmlElement("Lining1Type1")]
        public string Lining1Type1 { get; set; }

        [XmlElement("Centre1Type1")]
        public string Centre1Type1 { get; set; }

        [XmlElement("Centre2Type1")]
        public string Centre2Type1 { get; set; }
    }
}
