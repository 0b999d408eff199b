/*
 * Holds the framing design of one system, read from the framing key of a system detail through
 * SelectSystemFramingConverter when that value is a JSON object. Every property is bound to its
 * key by JsonProperty; identifiers are longs, timestamps are DateTimeOffset values and everything
 * else is kept as text. Fields come in numbered sets: two frames, one anchor, three supports and
 * six notes, with each set repeating the same kinds of value.
 */
using Newtonsoft.Json;
using System;

namespace Fentedor.Revit.Web.Select
{
    public class SelectSystemFramingData
    {
        /// <summary>
        /// Long, unlike the int identifiers of SelectSystemData, so a value above int.MaxValue such
        /// as 3000000000 still reads.
        /// </summary>
        [JsonProperty("ProjectFramingDesignId")]
        public long ProjectFramingDesignId { get; set; }
        [JsonProperty("Project")]
        public long Project { get; set; }
        [JsonProperty("ProjectSystemId")]
        public long ProjectSystemId { get; set; }
        /// <summary>
        /// Text here, while SelectSystemData reads the same SystemNo key into an int.
        /// </summary>
        [JsonProperty("SystemNo")]
        public string SystemNo { get; set; }
        [JsonProperty("FSystemType")]
        public string FSystemType { get; set; }
        [JsonProperty("Title")]
        public string Title { get; set; }
        [JsonProperty("FramingCode")]
        public string FramingCode { get; set; }
        [JsonProperty("FramingID")]
        public string FramingId { get; set; }
        [JsonProperty("FrameLiningConfig")]
        public string FrameLiningConfig { get; set; }
        [JsonProperty("FrameLining1Type1")]
        public string FrameLining1Type1 { get; set; }
        /// <summary>
        /// Design values such as deflection and loads are strings, so any unit or blank in them is
        /// kept as sent; each load has its own comments field.
        /// </summary>
        [JsonProperty("DesignDeflection")]
        public string DesignDeflection { get; set; }
        [JsonProperty("LoadWs")]
        public string LoadWs { get; set; }
        [JsonProperty("LoadWsComments")]
        public string LoadWsComments { get; set; }
        [JsonProperty("LoadWu")]
        public string LoadWu { get; set; }
        [JsonProperty("LoadWuComments")]
        public string LoadWuComments { get; set; }
        /// <summary>
        /// Frame1 and Frame2 share one layout of config, enhancement, type, spacing, span, span
        /// type, connection and comments. Code that reads one frame can read the other by the same
        /// field names with the number swapped.
        /// </summary>
        [JsonProperty("Frame1Config")]
        public string Frame1Config { get; set; }
        [JsonProperty("Frame1Enhance")]
        public string Frame1Enhance { get; set; }
        [JsonProperty("Frame1Type")]
        public string Frame1Type { get; set; }
        [JsonProperty("Frame1Spacing")]
        public string Frame1Spacing { get; set; }
        [JsonProperty("Frame1Span")]
        public string Frame1Span { get; set; }
        [JsonProperty("Frame1SpanType")]
        public string Frame1SpanType { get; set; }
        [JsonProperty("Frame1Connection")]
        public string Frame1Connection { get; set; }
        [JsonProperty("Frame1Comments")]
        public string Frame1Comments { get; set; }
        [JsonProperty("Frame2Config")]
        public string Frame2Config { get; set; }
        [JsonProperty("Frame2Enhance")]
        public string Frame2Enhance { get; set; }
        [JsonProperty("Frame2Type")]
        public string Frame2Type { get; set; }
        [JsonProperty("Frame2Spacing")]
        public string Frame2Spacing { get; set; }
        [JsonProperty("Frame2Span")]
        public string Frame2Span { get; set; }
        [JsonProperty("Frame2SpanType")]
        public string Frame2SpanType { get; set; }
        [JsonProperty("Frame2Connection")]
        public string Frame2Connection { get; set; }
        [JsonProperty("Frame2Comments")]
        public string Frame2Comments { get; set; }
        [JsonProperty("Anchor1Demand")]
        public string Anchor1Demand { get; set; }
        [JsonProperty("Anchor1Comments")]
        public string Anchor1Comments { get; set; }
        /// <summary>
        /// Each support set has a type, a placing and comments, all with the suffix 1 in the key
        /// name.
        /// </summary>
        [JsonProperty("Support1Type1")]
        public string Support1Type1 { get; set; }
        [JsonProperty("Support1Placing1")]
        public string Support1Placing1 { get; set; }
        [JsonProperty("Support1Comments1")]
        public string Support1Comments1 { get; set; }
        [JsonProperty("Support2Type1")]
        public string Support2Type1 { get; set; }
        [JsonProperty("Support2Placing1")]
        public string Support2Placing1 { get; set; }
        [JsonProperty("Support2Comments1")]
        public string Support2Comments1 { get; set; }
        [JsonProperty("Support3Type1")]
        public string Support3Type1 { get; set; }
        [JsonProperty("Support3Placing1")]
        public string Support3Placing1 { get; set; }
        [JsonProperty("Support3Comments1")]
        public string Support3Comments1 { get; set; }
        /// <summary>
        /// Six free-text notes, read one per key.
        /// </summary>
        [JsonProperty("FramingNote1")]
        public string FramingNote1 { get; set; }
        [JsonProperty("FramingNote2")]
        public string FramingNote2 { get; set; }
        [JsonProperty("FramingNote3")]
        public string FramingNote3 { get; set; }
        [JsonProperty("FramingNote4")]
        public string FramingNote4 { get; set; }
        [JsonProperty("FramingNote5")]
        public string FramingNote5 { get; set; }
        [JsonProperty("FramingNote6")]
        public string FramingNote6 { get; set; }
        /// <summary>
        /// Weight and costs are strings and are not summed or parsed here.
        /// </summary>
        [JsonProperty("FrameWeight")]
        public string FrameWeight { get; set; }
        [JsonProperty("FrameMaterialCost")]
        public string FrameMaterialCost { get; set; }
        [JsonProperty("FrameInstallCost")]
        public string FrameInstallCost { get; set; }
        [JsonProperty("FrameInstalledCost")]
        public string FrameInstalledCost { get; set; }
        [JsonProperty("FramingCompositionSummary")]
        public string FramingCompositionSummary { get; set; }
        [JsonProperty("FramingPropertySummary")]
        public string FramingPropertySummary { get; set; }
        /// <summary>
        /// DateTimeOffset keeps any offset present in the timestamp text.
        /// </summary>
        [JsonProperty("CreatedAt")]
        public DateTimeOffset CreatedAt { get; set; }
        [JsonProperty("UpdatedAt")]
        public DateTimeOffset UpdatedAt { get; set; }
    }
}
