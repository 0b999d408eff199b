/*
 * Reads a JSON value into a nullable double. A null token, and any string that the
 * IsNullOrWhiteSpaceOrNA extension accepts, become no value; other strings and numeric tokens are
 * parsed with the invariant culture. Writing is not supported.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace Fentedor.Revit.Web.Data
{
    public class DoubleOrNAConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override object ReadJson(
            JsonReader reader,
            Type objectType,
            object existingValue,
            JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            if (reader.TokenType == JsonToken.String)
            {
                var str = reader.Value.ToString();
                // A string such as "12.5" becomes 12.5 whatever the machine's culture is; a
                // non-numeric string that the extension does not accept makes double.Parse throw
                // FormatException.
                return str.IsNullOrWhiteSpaceOrNA()
                    ? default(double?)
                    : double.Parse(str, CultureInfo.InvariantCulture);
            }

            if (reader.TokenType == JsonToken.Float || reader.TokenType == JsonToken.Integer)
            {
                // An integer token such as 2400 comes back as the double 2400.
                return Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture);
            }

            // Booleans, objects, arrays and any other token types end here.
            throw new NotSupportedException();
        }

        public override bool CanConvert(Type objectType)
            => objectType == typeof(string);
    }
}
