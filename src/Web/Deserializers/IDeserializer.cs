/*
 * Turns a stream into a T. Because T is marked out, it is covariant.
 */
using System.IO;
using System.Threading;

namespace Fentedor.Revit.Web.Deserializers;

public interface IDeserializer<out T>
{
    T Deserialize(Stream stream, CancellationToken cancellationToken);
}
