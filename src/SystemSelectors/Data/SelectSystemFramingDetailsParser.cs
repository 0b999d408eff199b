/*
 * Reads a framing summary JSON object into framing details, one per property value, each taking
 * its title, value and note as trimmed strings. Blank text, or the literal null in any case and
 * with surrounding spaces, yields an empty sequence. Unlike the composition parser, this one keeps
 * entries without a title.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Data
{
	public class SelectSystemFramingDetailsParser : ISelectSystemFramingDetailsParser
	{
		public IEnumerable<ISelectSystemFramingDetail> Parse(string framingSummary)
		{
			if (!string.IsNullOrWhiteSpace(framingSummary) && !(framingSummary.Trim().ToLower() == "null"))
			{
				JObject json = JsonConvert.DeserializeObject<JObject>(framingSummary);
				foreach (ISelectSystemFramingDetail item in ParseItems(json))
				{
					yield return item;
				}
			}
		}

		private IEnumerable<ISelectSystemFramingDetail> ParseItems(JObject obj)
		{
			foreach (JToken item in obj.PropertyValues())
			{
				SelectSystemFramingDetail selectSystemFramingDetail = new SelectSystemFramingDetail();
				selectSystemFramingDetail.Name = item["title"]?.ToString()?.Trim();
				selectSystemFramingDetail.Value = item["value"]?.ToString()?.Trim();
				selectSystemFramingDetail.Note = item["note"]?.ToString()?.Trim();
				yield return selectSystemFramingDetail;
			}
		}
	}
}
