using System.Xml.Linq;

namespace Fentedor.Revit.Web.Deserializers
{
    public static class XmlExtensions
    {
        /// <summary>
        /// Gets the element for the specified name, throwing a <see cref="DeserilizationException"/>
        /// when it is not present.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="name">The name of the element to retrieve.</param>
        /// <exception cref="DeserilizationException">
        /// When element with <paramref name="name"/> is not present.
        /// </exception>
        public static XElement GetElement(this XElement element, string name)
        {
            XElement result = element.Element(name);

            if (result == null)
            {
                throw new DeserilizationException($"{name} element not found");
            }

            return result;
        }

        /// <summary>
        /// Works like GetElement but for attributes, so a missing attribute surfaces as
        /// DeserilizationException rather than a null.
        /// </summary>
        public static XAttribute GetAttribute(this XElement element, string name)
        {
            XAttribute result = element.Attribute(name);

            if (result == null)
            {
                throw new DeserilizationException($"{name} attribute not found");
            }

            return result;
        }
    }
}
