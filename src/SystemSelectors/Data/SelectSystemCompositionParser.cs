/*
 * Reads a composition summary JSON object into a tree of named items. Each property value supplies
 * a title and a value, and a nested "others" object becomes sub-items through recursion. Parsing
 * is lazy, so the JSON is only deserialised when the result is enumerated.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Data
{
	public class SelectSystemCompositionParser : ISelectSystemCompositionParser
	{
		public IEnumerable<ISelectSystemCompositionItem> Parse(string compositionSummary)
		{
			JObject json = JsonConvert.DeserializeObject<JObject>(compositionSummary);
			foreach (ISelectSystemCompositionItem item in ParseItems(json))
			{
				yield return item;
			}
		}

		private IEnumerable<ISelectSystemCompositionItem> ParseItems(JObject obj)
		{
			foreach (JToken item in obj.PropertyValues())
			{
				SelectSystemCompositionItem compositionItem = new SelectSystemCompositionItem
				{
					Name = item["title"]?.ToString()?.Trim(),
					Value = item["value"]?.ToString()?.Trim()
				};
				// Items without a title are dropped, together with any nested others they hold.
				if (string.IsNullOrWhiteSpace(compositionItem.Name))
				{
					continue;
				}
				if (item["others"] is JObject others)
				{
					foreach (ISelectSystemCompositionItem subItem in ParseItems(others))
					{
						compositionItem.SubItems.Add(subItem);
					}
				}
				yield return compositionItem;
			}
		}
	}
}
