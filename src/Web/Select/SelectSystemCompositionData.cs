/*
 * Holds one system composition record read from JSON by Newtonsoft.Json, each property bound to
 * the JSON name in its JsonProperty attribute. The string fields come in groups by position:
 * wrapping, lining and centre groups with type and comment pairs, framing descriptions with
 * comments, and six numbered notes.
 */
using Newtonsoft.Json;

namespace Fentedor.Revit.Web.Select
{
    public class SelectSystemCompositionData: ISelectSystemCompositionData
    {
        /// <summary>
        /// The identifiers are long, so JSON integers beyond the range of int still bind without
        /// overflow.
        /// </summary>
        [JsonProperty("ProjectSystemCompositionId")]
        public long ProjectSystemCompositionId { get; set; }

        [JsonProperty("Project")]
        public long Project { get; set; }

        [JsonProperty("ProjectSystemId")]
        public long ProjectSystemId { get; set; }

        /// <summary>
        /// CSystemType is kept as the raw string from the JSON; no conversion to SystemType happens
        /// here.
        /// </summary>
        [JsonProperty("CSystemType")]
        public string CSystemType { get; set; }

        [JsonProperty("Title")]
        public string Title { get; set; }

        [JsonProperty("SystemCode")]
        public string SystemCode { get; set; }

        /// <summary>
        /// The JSON name ends in ID while the property ends in Id; the attribute keeps that exact
        /// name for both serializing and binding.
        /// </summary>
        [JsonProperty("CompositionID")]
        public string CompositionId { get; set; }

        /// <summary>
        /// Wrapping positions 1 and 2 each have a single type and comment pair, while the lining
        /// and centre positions each have two.
        /// </summary>
        [JsonProperty("Wrapping1Type1")]
        public string Wrapping1Type1 { get; set; }

        [JsonProperty("Wrapping1Comments1")]
        public string Wrapping1Comments1 { get; set; }

        [JsonProperty("Lining1Type1")]
        public string Lining1Type1 { get; set; }

        [JsonProperty("Lining1Comments1")]
        public string Lining1Comments1 { get; set; }

        [JsonProperty("Lining1Type2")]
        public string Lining1Type2 { get; set; }

        [JsonProperty("Lining1Comments2")]
        public string Lining1Comments2 { get; set; }

        /// <summary>
        /// Centre groups 1 and 2 sit between the two lining groups in the order the properties are
        /// declared.
        /// </summary>
        [JsonProperty("Centre1Type1")]
        public string Centre1Type1 { get; set; }

        [JsonProperty("Centre1Comments1")]
        public string Centre1Comments1 { get; set; }

        [JsonProperty("Centre1Type2")]
        public string Centre1Type2 { get; set; }

        [JsonProperty("Centre1Comments2")]
        public string Centre1Comments2 { get; set; }

        [JsonProperty("Centre2Type1")]
        public string Centre2Type1 { get; set; }

        [JsonProperty("Centre2Comments1")]
        public string Centre2Comments1 { get; set; }

        [JsonProperty("Centre2Type2")]
        public string Centre2Type2 { get; set; }

        [JsonProperty("Centre2Comments2")]
        public string Centre2Comments2 { get; set; }

        [JsonProperty("Lining2Type1")]
        public string Lining2Type1 { get; set; }

        [JsonProperty("Lining2Comments1")]
        public string Lining2Comments1 { get; set; }

        [JsonProperty("Lining2Type2")]
        public string Lining2Type2 { get; set; }

        [JsonProperty("Lining2Comments2")]
        public string Lining2Comments2 { get; set; }

        [JsonProperty("Wrapping2Type1")]
        public string Wrapping2Type1 { get; set; }

        [JsonProperty("Wrapping2Comments1")]
        public string Wrapping2Comments1 { get; set; }

        /// <summary>
        /// Framing descriptions sit at positions 1, Centre and 2, each with a matching comments
        /// field.
        /// </summary>
        [JsonProperty("FramingDes1")]
        public string FramingDes1 { get; set; }

        [JsonProperty("FramingComments1")]
        public string FramingComments1 { get; set; }

        [JsonProperty("FramingDesCentre")]
        public string FramingDesCentre { get; set; }

        [JsonProperty("FramingCommentsCentre")]
        public string FramingCommentsCentre { get; set; }

        [JsonProperty("FramingDes2")]
        public string FramingDes2 { get; set; }

        [JsonProperty("FramingComments2")]
        public string FramingComments2 { get; set; }

        /// <summary>
        /// Note1 to Note6 are read in that order by GetNotes, which skips the values
        /// IsNullOrWhiteSpaceOrNA matches.
        /// </summary>
        [JsonProperty("Note1")]
        public string Note1 { get; set; }

        [JsonProperty("Note2")]
        public string Note2 { get; set; }

        [JsonProperty("Note3")]
        public string Note3 { get; set; }

        [JsonProperty("Note4")]
        public string Note4 { get; set; }

        [JsonProperty("Note5")]
        public string Note5 { get; set; }
        
        [JsonProperty("Note6")]
        public string Note6 { get; set; }
    }
}
