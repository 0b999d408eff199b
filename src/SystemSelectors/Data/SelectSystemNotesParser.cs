/*
 * Turns a notes JSON object into numbered notes: entries of the "general" object come first, then
 * those of "note", with each key as the name and its value as the text. Input that does not
 * deserialise to an object, such as a JSON array or null, yields nothing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Data
{
	public class SelectSystemNotesParser : ISelectSystemNotesParser
	{
		public IEnumerable<ISelectSystemNote> Parse(string notes)
		{
			if (!(JsonConvert.DeserializeObject(notes) is JObject json))
			{
				yield break;
			}
			List<JObject> list = new List<JObject>();
			JObject general = json["general"] as JObject;
			if (general != null)
			{
				list.Add(general);
			}
			JObject note = json["note"] as JObject;
			if (note != null)
			{
				list.Add(note);
			}
			foreach (ISelectSystemNote item in ParseItems(list, 1))
			{
				yield return item;
			}
		}

		private IEnumerable<ISelectSystemNote> ParseItems(IEnumerable<JObject> objects, int counter)
		{
			foreach (JObject item in objects)
			{
				foreach (KeyValuePair<string, JToken> entry in item)
				{
					SelectSystemNote selectSystemNote = new SelectSystemNote();
					// The counter carries on across both objects: two general entries and one note
					// entry are numbered 1, 2 and 3.
					int number = counter;
					counter = number + 1;
					selectSystemNote.Number = number;
					selectSystemNote.Name = entry.Key?.Trim();
					selectSystemNote.Value = entry.Value?.ToString()?.Trim();
					yield return selectSystemNote;
				}
			}
		}
	}
}
