/*
 * Wraps a synchronous deserializer in an awaitable thread-pool task.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Fentedor.Revit.Web.Deserializers
{
    public static class DeserializerExtensions
    {
        public static Task<T> DeserializeAsync<T>(
            this IDeserializer<T> deserializer,
            Stream stream,
            CancellationToken cancellationToken)
        {
            // A token already cancelled makes the task cancelled without running Deserialize; once
            // it is running, stopping depends on Deserialize honouring the token.
            return Task.Run(
                () => deserializer.Deserialize(stream, cancellationToken), 
                cancellationToken);
        }
    }
}
