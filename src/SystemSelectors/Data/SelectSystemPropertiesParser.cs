/*
 * Reads a properties summary JSON object into a flat list of name and value pairs taken from each
 * property's title and value. Unlike the composition parser, it keeps entries with blank titles
 * and does not descend into nested objects.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Data
{
	public class SelectSystemPropertiesParser : ISelectSystemPropertiesParser
	{
		public IEnumerable<ISelectSystemPropertyItem> Parse(string propertiesSummary)
		{
			JObject json = JsonConvert.DeserializeObject<JObject>(propertiesSummary);
			foreach (ISelectSystemPropertyItem item in ParseItems(json))
			{
				yield return item;
			}
		}

		private IEnumerable<ISelectSystemPropertyItem> ParseItems(JObject obj)
		{
			foreach (JToken item in obj.PropertyValues())
			{
				SelectSystemPropertyItem propertyItem = new SelectSystemPropertyItem
				{
					Name = item["title"]?.ToString()?.Trim(),
					Value = item["value"]?.ToString()?.Trim()
				};
				yield return propertyItem;
			}
		}
	}
}
