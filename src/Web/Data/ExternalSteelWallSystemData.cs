/*
 * Holds an external steel wall system's values as strings bound to same-named XML elements,
 * extending SystemData. Its fifteen values cover framing, fire figures (including the per-side
 * FireSide1FRL1 and FireSide2FRL1 beside FireFRL1), impact sound, TotalRValueS, and the lining,
 * centre and cavity layers.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data
{
    [DebuggerDisplay("{SystemCode} - {SystemId}")]
    public class ExternalSteelWallSystemData : SystemData, IExternalSteelWallSystemData
    {
        [XmlElement("FramingCode")]
        public string FramingCode { get; set; }

        [XmlElement("FireFP")]
        public string FireFp { get; set; }

        [XmlElement("FireFRL1")]
        public string FireFrl1 { get; set; }

        /// <summary>
        /// Each side value is its own element next to FireFRL1, so all three fire strings are
        /// stored separately.
        /// </summary>
        [XmlElement("FireSide1FRL1")]
        public string FireSide1Frl1 { get; set; }

        [XmlElement("FireSide2FRL1")]
        public string FireSide2Frl1 { get; set; }

        [XmlElement("ImpactSoundResistant")]
        public string ImpactSoundResistant { get; set; }

        /// <summary>
        /// This is kept as text like every other value here, so any numeric use needs parsing by
        /// the caller.
        /// </summary>
        [XmlElement("TotalRValueS")]
        public string TotalRValueS { get; set; }

        [XmlElement("Lining1Type1")]
        public string Lining1Type1 { get; set; }

        [XmlElement("Centre1Type1")]
        public string Centre1Type1 { get; set; }

        [XmlElement("Centre2Type1")]
        public string Centre2Type1 { get; set; }

        [XmlElement("Lining2Type1")]
        public string Lining2Type1 { get; set; }

        /// <summary>
        /// Among the records here, only this one has Cavity1Size and Cavity2FramingSize elements.
        /// </summary>
        [XmlElement("Cavity1Size")]
        public string Cavity1Size { get; set; }

        [XmlElement("Cavity2Size")]
        public string Cavity2Size { get; set; }

        [XmlElement("Cavity2FramingSize")]
        public string Cavity2FramingSize { get; set; }

        [XmlElement("Cavity2InsulType")]
        public string Cavity2InsulType { get; set; }
    }
}
