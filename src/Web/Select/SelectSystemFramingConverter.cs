/*
 * Reads a system's framing value, which may arrive either as an object or as an array, into a
 * SelectSystemFramingData or null. Writing it back is not supported.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Fentedor.Revit.Web.Select
{
    public class SelectSystemFramingConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(SelectSystemFramingData);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // An array is consumed whole so the reader moves past it, and only an empty one maps
            // to null. Any other token, including an array with items, reaches the exception
            // below.
            if (reader.TokenType == JsonToken.StartArray)
            {
                var array = serializer.Deserialize<JArray>(reader);

                if (array.Count == 0)
                {
                    return null;
                }
            }
            else if (reader.TokenType == JsonToken.StartObject)
            {
                return serializer.Deserialize<SelectSystemFramingData>(reader);
            }

            throw new Exception("Cannot deserialize framing data");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException("Writing framing data is not supported.");
        }
    }
}
