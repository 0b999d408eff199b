/*
 * Holds the summary record of one system inside a project, as read from the system key of a system
 * detail in the web response. Every property carries a JsonProperty naming its key, and keys such
 * as toDelete and extraPost are bound as written. Apart from the identifiers and timestamps,
 * values stay as text, so totals, costs and flags are not parsed into numbers here.
 */
using Newtonsoft.Json;
using System;

namespace Fentedor.Revit.Web.Select
{
    public class SelectSystemData
    {
        /// <summary>
        /// Stays 0 when the key is absent, and SelectSystemDetailData also reports 0 for it when
        /// this whole object is missing.
        /// </summary>
        [JsonProperty("ProjectSystemId")]
        public int ProjectSystemId { get; set; }
        [JsonProperty("Project")]
        public int Project { get; set; }
        /// <summary>
        /// An int here, whereas SelectSystemFramingData keeps its SystemNo as a string; the detail
        /// interface exposes this one as Number.
        /// </summary>
        [JsonProperty("SystemNo")]
        public int SystemNo { get; set; }
        [JsonProperty("ProjectReference")]
        public string ProjectReference { get; set; }
        [JsonProperty("SystemCode")]
        public string SystemCode { get; set; }
        [JsonProperty("SystemID")]
        public string SystemId { get; set; }
        [JsonProperty("FramingID")]
        public string FramingId { get; set; }
        [JsonProperty("SystemType")]
        public string SystemType { get; set; }
        [JsonProperty("FrameSystemType")]
        public string FrameSystemType { get; set; }
        [JsonProperty("CompositionSummary")]
        public string CompositionSummary { get; set; }
        [JsonProperty("PropertiesSummary")]
        public string PropertiesSummary { get; set; }
        [JsonProperty("FramingSummary")]
        public string FramingSummary { get; set; }
        /// <summary>
        /// Totals are kept as the strings the service sends, so any units or formatting in them
        /// reach callers unchanged.
        /// </summary>
        [JsonProperty("TotalThickness")]
        public string TotalThickness { get; set; }
        [JsonProperty("TotalWeight")]
        public string TotalWeight { get; set; }
        [JsonProperty("TotalRValueS")]
        public string TotalRValueS { get; set; }
        [JsonProperty("TotalRValueW")]
        public string TotalRValueW { get; set; }
        [JsonProperty("TotalArea")]
        public string TotalArea { get; set; }
        [JsonProperty("TotalMaterialCost")]
        public string TotalMaterialCost { get; set; }
        [JsonProperty("TotalInstallCost")]
        public string TotalInstallCost { get; set; }
        [JsonProperty("TotalInstalledCost")]
        public string TotalInstalledCost { get; set; }
        [JsonProperty("LeftSide")]
        public string LeftSide { get; set; }
        [JsonProperty("RightSide")]
        public string RightSide { get; set; }
        [JsonProperty("SystemRemarks")]
        public string SystemRemarks { get; set; }
        [JsonProperty("SystemNotes")]
        public string SystemNotes { get; set; }
        [JsonProperty("ApplicationType")]
        public string ApplicationType { get; set; }
        [JsonProperty("CavityType")]
        public string CavityType { get; set; }
        [JsonProperty("Flag")]
        public string Flag { get; set; }
        [JsonProperty("toDelete")]
        public string ToDelete { get; set; }
        [JsonProperty("extraPost")]
        public string ExtraPost { get; set; }
        [JsonProperty("FentedorSystemType")]
        public string FentedorSystemType { get; set; }
        [JsonProperty("FentedorSystemSubtype")]
        public string FentedorSystemSubtype { get; set; }
        /// <summary>
        /// DateTime here, while the framing record uses DateTimeOffset for the same key names.
        /// </summary>
        [JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("UpdatedAt")]
        public DateTime UpdatedAt { get; set; }
    }
}
