/*
 * Holds a system model read from JSON: identifiers, descriptive text, ratings, an optional maximum
 * height and the ordered list of layers, plus error strings and a validity flag. The
 * CheckValidModel extension turns a false ValidModel into an InvalidModelException, so callers can
 * stop before using a model marked invalid.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.Web.Data
{
    [DebuggerDisplay("{Name}")]
    public class SystemModelData : ISystemModelData
    {
        /// <summary>
        /// Layers has no setter, so the list is created here, and Json.NET fills this existing list
        /// when deserializing.
        /// </summary>
        public SystemModelData()
        {
            Layers = new List<LayerModelData>();
        }

        public string SystemId { get; set; }

        public string FramingSystemId { get; set; }

        public SystemType Type { get; set; }

        public string Name { get; set; }

        public string Model { get; set; }

        public string Manufacturer { get; set; }

        public string Url { get; set; }

        public string Description { get; set; }

        public string AssemblyCode { get; set; }

        public string FireRating { get; set; }

        public string AcousticRating { get; set; }

        /// <summary>
        /// The JSON may carry a number, a numeric string, or a blank or NA-style string; the last
        /// case becomes null.
        /// </summary>
        [JsonConverter(typeof(DoubleOrNAConverter))]
        public double? MaxHeight { get; set; }

        public List<LayerModelData> Layers { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<ILayerModelData> ISystemModelData.Layers => Layers;

        public string SystemError { get; set; }

        public string RevitError { get; set; }

        public bool ValidModel { get; set; }
    }

    public static class SystemModelDataExtensions
    {
        /// <summary>
        /// Works on the interface, so any ISystemModelData can be checked.
        /// </summary>
        public static void CheckValidModel(this ISystemModelData model)
        {
            if (!model.ValidModel)
            {
                throw new InvalidModelException(model);
            }
        }
    }
}
