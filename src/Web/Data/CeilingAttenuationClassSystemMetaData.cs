/*
 * Pairs each value of the attenuation-class ceiling record with a FieldMetaData object read from
 * the XML element that the data class uses for that value. Each public settable property has a
 * getter-only explicit ICeilingAttenuationClassSystemMetaData twin that returns the same object
 * typed as IFieldMetaData. Code that holds the interface can therefore read the metadata but not
 * replace it.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Data
{
    public class CeilingAttenuationClassSystemMetaData : SystemMetaData, ICeilingAttenuationClassSystemMetaData
    {
        /// <summary>
        /// The XML element name is the same as the one on the data property; the Field suffix
        /// exists only on the C# side, to tell the metadata apart from the value.
        /// </summary>
        [XmlElement("Wrapping1Type1")]
        public FieldMetaData Wrapping1Type1Field { get; set; }

        /// <summary>
        /// This is hidden from the debugger because it returns the very object shown by the
        /// property above, so each entry would otherwise be listed twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingAttenuationClassSystemMetaData.Wrapping1Type1Field => Wrapping1Type1Field;

        [XmlElement("Lining2Type1")]
        public FieldMetaData Lining2Type1Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingAttenuationClassSystemMetaData.Lining2Type1Field => Lining2Type1Field;

        [XmlElement("Lining2Type2")]
        public FieldMetaData Lining2Type2Field { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingAttenuationClassSystemMetaData.Lining2Type2Field => Lining2Type2Field;

        [XmlElement("Cavity2Size")]
        public FieldMetaData Cavity2SizeField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingAttenuationClassSystemMetaData.Cavity2SizeField => Cavity2SizeField;

        [XmlElement("Cavity2InsulType")]
        public FieldMetaData Cavity2InsulTypeField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingAttenuationClassSystemMetaData.Cavity2InsulTypeField => Cavity2InsulTypeField;

        [XmlElement("Cavity2InsulCoverage")]
        public FieldMetaData Cavity2InsulCoverageField { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFieldMetaData ICeilingAttenuationClassSystemMetaData.Cavity2InsulCoverageField => Cavity2InsulCoverageField;
    }
}
