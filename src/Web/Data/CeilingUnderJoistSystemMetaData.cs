/*
 * Describes each value of the ceiling-under-joist record with a FieldMetaData object deserialized
 * from the XML element whose name the data class uses for that value. Every public settable
 * property is mirrored by a getter-only explicit implementation of
 * ICeilingUnderJoistSystemMetaData that returns the same instance as IFieldMetaData. Callers
 * working through the interface can read the metadata but cannot swap it out. The mirrors are
 * never browsable, so a debugger lists each metadata object once.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data
{
    public class CeilingUnderJoistSystemMetaData : SystemMetaData, ICeilingUnderJoistSystemMetaData
    {
        /// <summary>
        /// The element is FramingCode with no suffix; the Field suffix only separates this
        /// property's name from the matching data property.
        /// </summary>
        [XmlElement("FramingCode")]
        public FieldMetaData FramingCodeField { get; set; }

        /// <summary>
        /// This returns null when the FramingCode element was absent from the XML, since the
        /// serializer then leaves the backing property at its default.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.FramingCodeField => FramingCodeField;

        [XmlElement("FireFP")]
        public FieldMetaData FireFpField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.FireFpField => FireFpField;

        [XmlElement("FireFRL1")]
        public FieldMetaData FireFrl1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.FireFrl1Field => FireFrl1Field;

        /// <summary>
        /// FireRISFField keeps the capitals of its element, while its sibling FireFpField does not.
        /// Only the XmlElement name decides which element fills it.
        /// </summary>
        [XmlElement("FireRISF")]
        public FieldMetaData FireRISFField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.FireRISFField => FireRISFField;

        [XmlElement("ImpactLnw")]
        public FieldMetaData ImpactLnwField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.ImpactLnwField => ImpactLnwField;

        [XmlElement("Lining1Type1")]
        public FieldMetaData Lining1Type1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.Lining1Type1Field => Lining1Type1Field;

        [XmlElement("Centre1Type1")]
        public FieldMetaData Centre1Type1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.Centre1Type1Field => Centre1Type1Field;

        [XmlElement("Lining2Type1")]
        public FieldMetaData Lining2Type1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.Lining2Type1Field => Lining2Type1Field;

        [XmlElement("Lining2Type2")]
        public FieldMetaData Lining2Type2Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.Lining2Type2Field => Lining2Type2Field;

        [XmlElement("Cavity2Size")]
        public FieldMetaData Cavity2SizeField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.Cavity2SizeField => Cavity2SizeField;

        [XmlElement("Cavity2InsulType")]
        public FieldMetaData Cavity2InsulTypeField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingUnderJoistSystemMetaData.Cavity2InsulTypeField => Cavity2InsulTypeField;
    }
}
