/*
 * Reads a system-details XML document into SystemDetailsData. Heading elements become field
 * metadata, FentedorSystem children become name-value pairs, and SystemNotes children become
 * notes. The root must contain all three sections, because GetElement throws
 * DeserilizationException for any that is missing.
 */
using Fentedor.Revit.Web.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace Fentedor.Revit.Web.Deserializers
{
    public class SystemDetailsDeserializer : IDeserializer<SystemDetailsData>
    {
        public SystemDetailsData Deserialize(Stream stream, CancellationToken cancellationToken)
        {
            XElement root = XDocument
                .Load(stream)
                .Root;

            if (root == null)
            {
                throw new DeserilizationException("FentedorSystemInformation element not found");
            }
            
            XElement systemHeadings = root.GetElement("SystemHeadings");

            SystemDetailsData data = new SystemDetailsData();

            // Each heading child needs category, display and filter attributes; one missing
            // attribute throws and aborts the whole read.
            data.Fields.AddRange(
                systemHeadings.Elements().Select(this.DeserializeFieldMetaData));

            // System elements
            foreach (XElement element in root.GetElement("FentedorSystem").Elements())
            {
                // Value is the element's concatenated descendant text, so nested markup is
                // flattened; LocalName drops any namespace.
                data.Values.Add(element.Name.LocalName, element.Value);
            }

            foreach (XElement element in root.GetElement("SystemNotes").Elements())
            {
                data.Notes.Add(element.Name.LocalName, element.Value);
            }

            return data;
        }

        private FieldMetaData DeserializeFieldMetaData(XElement element)
        {
            // For <Height category="A" display="1" filter="0">Height (mm)</Height> this gives Name
            // "Height" and DisplayName "Height (mm)".
            return new FieldMetaData
            {
                Name = element.Name.LocalName,
                Category = element.GetAttribute("category").Value,
                Display = element.GetAttribute("display").Value,
                Filter = element.GetAttribute("filter").Value,
                DisplayName = element.Value
            };
        }
    }
}
