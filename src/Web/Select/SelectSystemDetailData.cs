/*
 * Holds one system's full detail from the web response: its summary record, composition,
 * properties, framing and image links, each read from its own JSON key. The
 * ISelectSystemDetailData members are implemented explicitly, and most of them flatten the nested
 * summary record. Callers using the interface therefore read flat values, while deserialization
 * keeps the nested shape.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.Web.Select
{
    public class SelectSystemDetailData : ISelectSystemDetailData
    {
        [Newtonsoft.Json.JsonProperty("system")]
        public SelectSystemData System { get; set; }

        [Newtonsoft.Json.JsonProperty("composition")]
        public SelectSystemCompositionData Composition { get; set; }

        [Newtonsoft.Json.JsonProperty("properties")]
        public SelectSystemPropertiesData Properties { get; set; }

        /// <summary>
        /// Goes through SelectSystemFramingConverter, which turns JSON null or an empty array into
        /// null and reads an object normally.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("framing")]
        [Newtonsoft.Json.JsonConverter(typeof(SelectSystemFramingConverter))]
        public SelectSystemFramingData Framing { get; set; }

        [Newtonsoft.Json.JsonProperty("systemImage")]
        public string SystemImage { get; set; }

        [Newtonsoft.Json.JsonProperty("illustraionH")]
        public string IllustrationH { get; set; }

        [Newtonsoft.Json.JsonProperty("illustraionV")]
        public string IllustrationV { get; set; }

        [Newtonsoft.Json.JsonProperty("framingImage")]
        public Dictionary<string, string> FramingImage { get; set; }

        #region ISelectSystemDetailData

        /// <summary>
        /// Each summary-backed member uses ?. so that a response without a system object yields
        /// null strings instead of failing.
        /// </summary>
        string ISelectSystemDetailData.ApplicationType => System?.ApplicationType;


        ISelectSystemCompositionData ISelectSystemDetailData.Composition => Composition;

        string ISelectSystemDetailData.CompositionSummary => System?.CompositionSummary;

        string ISelectSystemDetailData.Flag => System?.Flag;

        string ISelectSystemDetailData.FramingId => System?.FramingId;

        string ISelectSystemDetailData.FramingSummary => System?.FramingSummary;

        string ISelectSystemDetailData.IllustrationHorizontalUrl => IllustrationH;

        string ISelectSystemDetailData.IllustrationVerticalUrl => IllustrationV;

        /// <summary>
        /// With no system object these fall back to 0; for example, ProjectSystemId is 0 when
        /// System is null.
        /// </summary>
        int ISelectSystemDetailData.ProjectSystemId => System?.ProjectSystemId ?? 0;

        int ISelectSystemDetailData.Number => System?.SystemNo ?? 0;

        string ISelectSystemDetailData.ProjectReference => System?.ProjectReference;

        ISelectSystemPropertiesData ISelectSystemDetailData.Properties => Properties;

        string ISelectSystemDetailData.PropertiesSummary => System?.PropertiesSummary;

        string ISelectSystemDetailData.Remarks => System?.SystemRemarks;

        /// <summary>
        /// Rw and RwCtr come from the properties record, not from the summary record, and they read
        /// through Properties directly.
        /// </summary>
        string ISelectSystemDetailData.Rw => Properties.AirborneRw;

        string ISelectSystemDetailData.RwCtr => Properties.AirborneRwCtr;

        string ISelectSystemDetailData.SystemCode => System?.SystemCode;

        string ISelectSystemDetailData.SystemId => System?.SystemId;

        string ISelectSystemDetailData.SystemImageUrl => SystemImage;

        string ISelectSystemDetailData.SystemNotes => System?.SystemNotes;

        string ISelectSystemDetailData.SystemType => System?.SystemType;
        #endregion
    }
}
