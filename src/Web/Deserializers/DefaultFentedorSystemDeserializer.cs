using System.IO;
using System.Threading;
using System.Xml.Serialization;

namespace Fentedor.Revit.Web.Deserializers
{
    public class DefaultFentedorSystemDeserializer<T> : IDeserializer<T>
    {
        private static XmlSerializer cachedSerializer;

        public T Deserialize(Stream stream, CancellationToken cancellationToken)
        {
            // The root element name is fixed, so every T read this way must come from an XML
            // document whose root is FentedorSystemInformation.
            XmlSerializer serializer = cachedSerializer ?? (cachedSerializer = new XmlSerializer(
                typeof(T), new XmlRootAttribute("FentedorSystemInformation")));

            return (T)serializer.Deserialize(stream);
        }
    }
}
