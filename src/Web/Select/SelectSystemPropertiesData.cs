/*
 * Holds the fire, cavity, acoustic and related property values of one system, read from the
 * properties key of a system detail and exposed through ISelectSystemPropertiesData. Each property
 * is bound to its JSON key by JsonProperty. The three identifiers are longs, and every other value
 * is kept as text.
 */
using Newtonsoft.Json;

namespace Fentedor.Revit.Web.Select
{
    public class SelectSystemPropertiesData : ISelectSystemPropertiesData
    {
        /// <summary>
        /// Long identifiers, matching the framing record rather than the int ones on
        /// SelectSystemData.
        /// </summary>
        [JsonProperty("ProjectSystemPropertyId")]
        public long ProjectSystemPropertyId { get; set; }
        [JsonProperty("Project")]
        public long Project { get; set; }
        [JsonProperty("ProjectSystemId")]
        public long ProjectSystemId { get; set; }
        [JsonProperty("PSystemType")]
        public string PSystemType { get; set; }
        [JsonProperty("Title")]
        public string Title { get; set; }
        [JsonProperty("CompositionID")]
        public string CompositionId { get; set; }
        [JsonProperty("PropertyID")]
        public string PropertyId { get; set; }
        [JsonProperty("FramingCode")]
        public string FramingCode { get; set; }
        /// <summary>
        /// The fire and acoustic groups each open with a report field and a comments field before
        /// their ratings.
        /// </summary>
        [JsonProperty("FireReport")]
        public string FireReport { get; set; }
        [JsonProperty("FireComments")]
        public string FireComments { get; set; }
        /// <summary>
        /// Names containing Fp, Frl, Nrc and Risf are the keys FireFP, FireFRL1, AirborneNRC and
        /// FireRISF recased, so the attribute, not the property name, decides the binding.
        /// </summary>
        [JsonProperty("FireFP")]
        public string FireFp { get; set; }
        [JsonProperty("FireFRL1")]
        public string FireFrl1 { get; set; }
        [JsonProperty("FireFRL2")]
        public string FireFrl2 { get; set; }
        [JsonProperty("FireSide1FRL1")]
        public string FireSide1Frl1 { get; set; }
        [JsonProperty("FireSide2FRL1")]
        public string FireSide2Frl1 { get; set; }
        [JsonProperty("FireRISF")]
        public string FireRisf { get; set; }
        /// <summary>
        /// Three cavity sets, Cavity1, CavityCentre and Cavity2, each carry a description, size,
        /// framing size, framing type, insulation type and insulation coverage under the same
        /// suffixes.
        /// </summary>
        [JsonProperty("Cavity1Des")]
        public string Cavity1Des { get; set; }
        [JsonProperty("Cavity1Size")]
        public string Cavity1Size { get; set; }
        [JsonProperty("Cavity1FramingSize")]
        public string Cavity1FramingSize { get; set; }
        [JsonProperty("Cavity1FramingType")]
        public string Cavity1FramingType { get; set; }
        [JsonProperty("Cavity1InsulType")]
        public string Cavity1InsulType { get; set; }
        [JsonProperty("Cavity1InsulCoverage")]
        public string Cavity1InsulCoverage { get; set; }
        [JsonProperty("CavityCentreDes")]
        public string CavityCentreDes { get; set; }
        [JsonProperty("CavityCentreSize")]
        public string CavityCentreSize { get; set; }
        [JsonProperty("CavityCentreFramingSize")]
        public string CavityCentreFramingSize { get; set; }
        [JsonProperty("CavityCentreFramingType")]
        public string CavityCentreFramingType { get; set; }
        [JsonProperty("CavityCentreInsulType")]
        public string CavityCentreInsulType { get; set; }
        [JsonProperty("CavityCentreInsulCoverage")]
        public string CavityCentreInsulCoverage { get; set; }
        [JsonProperty("Cavity2Des")]
        public string Cavity2Des { get; set; }
        [JsonProperty("Cavity2Size")]
        public string Cavity2Size { get; set; }
        [JsonProperty("Cavity2FramingSize")]
        public string Cavity2FramingSize { get; set; }
        [JsonProperty("Cavity2FramingType")]
        public string Cavity2FramingType { get; set; }
        [JsonProperty("Cavity2InsulType")]
        public string Cavity2InsulType { get; set; }
        [JsonProperty("Cavity2InsulCoverage")]
        public string Cavity2InsulCoverage { get; set; }
        [JsonProperty("AcousticReport")]
        public string AcousticReport { get; set; }
        [JsonProperty("AcousticComments")]
        public string AcousticComments { get; set; }
        /// <summary>
        /// AirborneRw and AirborneRwCtr back the Rw and RwCtr members of SelectSystemDetailData's
        /// interface, so renaming or rebinding them changes what those members return.
        /// </summary>
        [JsonProperty("AirborneRw")]
        public string AirborneRw { get; set; }
        [JsonProperty("AirborneRwCtr")]
        public string AirborneRwCtr { get; set; }
        [JsonProperty("AirborneAlphaw")]
        public string AirborneAlphaw { get; set; }
        [JsonProperty("AirborneNRC")]
        public string AirborneNrc { get; set; }
        [JsonProperty("AirborneDncw")]
        public string AirborneDncw { get; set; }
        [JsonProperty("ImpactSoundResistant")]
        public string ImpactSoundResistant { get; set; }
        [JsonProperty("ImpactLnw")]
        public string ImpactLnw { get; set; }
        /// <summary>
        /// Kept as a string like the other values, so callers must parse it before doing
        /// arithmetic.
        /// </summary>
        [JsonProperty("DownLightCounts")]
        public string DownLightCounts { get; set; }
        [JsonProperty("DownLightComments")]
        public string DownLightComments { get; set; }
        /// <summary>
        /// Read as one string and not split or decoded here.
        /// </summary>
        [JsonProperty("RefreshedTempValues")]
        public string RefreshedTempValues { get; set; }
    }
}
