/*
 * Attaches a FieldMetaData object to each value of the ceiling-under-slab record, read from the
 * XML element the data class uses for that value. Every settable public property has a getter-only
 * explicit ICeilingUnderSlabSystemMetaData counterpart that returns the same instance as
 * IFieldMetaData. Code that depends on the interface can therefore only read the metadata. The
 * counterparts are hidden in the debugger so that each object shows once. The eleven elements
 * match CeilingUnderSlabSystemData one for one.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data
{
    public class CeilingUnderSlabSystemMetaData : SystemMetaData, ICeilingUnderSlabSystemMetaData
    {
        /// <summary>
        /// The Field suffix exists only in C#; in the XML, the element is named FramingCode just as
        /// it is for the value.
        /// </summary>
        [XmlElement("FramingCode")]
        public FieldMetaData FramingCodeField { get; set; }

        /// <summary>
        /// This yields null when the element was not present in the XML, because the serializer
        /// does not set properties for missing elements.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.FramingCodeField => FramingCodeField;

        [XmlElement("FireFP")]
        public FieldMetaData FireFpField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.FireFpField => FireFpField;

        [XmlElement("FireFRL1")]
        public FieldMetaData FireFrl1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.FireFrl1Field => FireFrl1Field;

        [XmlElement("FireRISF")]
        public FieldMetaData FireRISFField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.FireRISFField => FireRISFField;

        /// <summary>
        /// ImpactLnw is one of the slab values that the roof metadata lacks; the joist metadata has
        /// it too.
        /// </summary>
        [XmlElement("ImpactLnw")]
        public FieldMetaData ImpactLnwField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.ImpactLnwField => ImpactLnwField;

        [XmlElement("Lining1Type1")]
        public FieldMetaData Lining1Type1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.Lining1Type1Field => Lining1Type1Field;

        [XmlElement("Centre1Type1")]
        public FieldMetaData Centre1Type1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.Centre1Type1Field => Centre1Type1Field;

        [XmlElement("Lining2Type1")]
        public FieldMetaData Lining2Type1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.Lining2Type1Field => Lining2Type1Field;

        [XmlElement("Lining2Type2")]
        public FieldMetaData Lining2Type2Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.Lining2Type2Field => Lining2Type2Field;

        [XmlElement("Cavity2Size")]
        public FieldMetaData Cavity2SizeField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.Cavity2SizeField => Cavity2SizeField;

        [XmlElement("Cavity2InsulType")]
        public FieldMetaData Cavity2InsulTypeField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderSlabSystemMetaData.Cavity2InsulTypeField => Cavity2InsulTypeField;
    }
}
