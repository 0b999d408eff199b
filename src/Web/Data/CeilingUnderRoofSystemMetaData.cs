/*
 * Mirrors the ceiling-under-roof record with one FieldMetaData per value, read from XML elements
 * that have the same names as the data properties. Each public property has a getter-only explicit
 * ICeilingUnderRoofSystemMetaData counterpart that returns the same object as IFieldMetaData. The
 * debugger skips these counterparts so that entries are not listed twice. Its ten elements match
 * those of CeilingUnderRoofSystemData one for one.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data
{
    public class CeilingUnderRoofSystemMetaData : SystemMetaData, ICeilingUnderRoofSystemMetaData
    {
        /// <summary>
        /// Each value is described by a pair: a settable FieldMetaData property that the XML
        /// serializer fills, and the getter-only interface counterpart just below it.
        /// </summary>
        [XmlElement("FramingCode")]
        public FieldMetaData FramingCodeField { get; set; }

        /// <summary>
        /// This returns null when the FramingCode element was missing, because the serializer
        /// leaves the backing property unset.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderRoofSystemMetaData.FramingCodeField => FramingCodeField;

        [XmlElement("FireFP")]
        public FieldMetaData FireFpField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderRoofSystemMetaData.FireFpField => FireFpField;

        [XmlElement("FireFRL1")]
        public FieldMetaData FireFrl1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderRoofSystemMetaData.FireFrl1Field => FireFrl1Field;

        [XmlElement("FireRISF")]
        public FieldMetaData FireRISFField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderRoofSystemMetaData.FireRISFField => FireRISFField;

        [XmlElement("Lining1Type1")]
        public FieldMetaData Lining1Type1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderRoofSystemMetaData.Lining1Type1Field => Lining1Type1Field;

        /// <summary>
        /// Lining1Type2 appears here and in the roof data class, but not in the joist or slab
        /// metadata.
        /// </summary>
        [XmlElement("Lining1Type2")]
        public FieldMetaData Lining1Type2Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderRoofSystemMetaData.Lining1Type2Field => Lining1Type2Field;

        [XmlElement("Lining2Type1")]
        public FieldMetaData Lining2Type1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderRoofSystemMetaData.Lining2Type1Field => Lining2Type1Field;

        [XmlElement("Lining2Type2")]
        public FieldMetaData Lining2Type2Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderRoofSystemMetaData.Lining2Type2Field => Lining2Type2Field;

        [XmlElement("Cavity2Size")]
        public FieldMetaData Cavity2SizeField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderRoofSystemMetaData.Cavity2SizeField => Cavity2SizeField;

        [XmlElement("Cavity2InsulType")]
        public FieldMetaData Cavity2InsulTypeField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderRoofSystemMetaData.Cavity2InsulTypeField => Cavity2InsulTypeField;
    }
}
