/*
 * Holds one project row from the web service's project list as Newtonsoft.Json deserializes it.
 * Each attribute names the JSON key that a property reads from and writes to. The debugger shows
 * an instance as its Id, Number and Name.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;

namespace Fentedor.Revit.Web.Select
{
    [DebuggerDisplay("{Id}: {Number} - {Name}")]
    public class ProjectData : IProjectData
    {
        /// <summary>
        /// Has no JsonProperty, so it binds to a JSON key named after the property itself.
        /// </summary>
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

        [JsonProperty("ProjectStatus")]
        public string Status { get; set; }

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
    }
}
