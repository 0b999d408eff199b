/*
 * Holds one project's full record from the web service: the project fields of the list row plus
 * postal code, address, remarks and the nested systems. Each value is mapped to its JSON key by a
 * JsonProperty attribute. Deserializing fills the concrete Systems list, and the interface view
 * hands that same list back as ISelectSystemDetailData items.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.Web.Select
{
    [DebuggerDisplay("{Id}: {Number} - {Name}")]
    public class ProjectDetailData : IProjectDetailData
    {
        public int Id { get; set; }

        [JsonProperty("UserID")]
        public int UserId { get; set; }

        [JsonProperty("ProjectID")]
        public string ProjectId { get; set; }

        [JsonProperty("ProjectNo")]
        public int Number { get; set; }

        [JsonProperty("ProjectName")]
        public string Name { get; set; }

        [JsonProperty("ProjectState")]
        public string State { get; set; }

        [JsonProperty("ProjectPostalCode")]
        public string PostalCode { get; set; }

        [JsonProperty("ProjectAddress")]
        public string Address { get; set; }

        [JsonProperty("ProjectStatus")]
        public string Status { get; set; }

        [JsonProperty("ProjectRemarks")]
        public string Remarks { get; set; }

        [JsonProperty("ProjectTitle")]
        public string Title { get; set; }

        [JsonProperty("ProjectSystemCounts")]
        public int SystemCount { get; set; }

        [JsonProperty("ProjectComments")]
        public string Comments { get; set; }

        [JsonProperty("CreatedAt")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("UpdatedAt")]
        public DateTime UpdatedAt { get; set; }

        /// <summary>
        /// Left null when the JSON has no systems key.
        /// </summary>
        [JsonProperty("systems")]
        public List<SelectSystemDetailData> Systems { get; set; }

        /// <summary>
        /// Works through covariance and returns the same list object rather than a copy, so it is
        /// null whenever Systems is.
        /// </summary>
        IEnumerable<ISelectSystemDetailData> IProjectDetailData.Systems => Systems;

    }
}
