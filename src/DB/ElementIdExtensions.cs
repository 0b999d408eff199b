/*
 * Adds overloads that append element ids given as long values to an ElementId sequence, converting
 * each one with new ElementId(long); every result is lazy and creates the ids only when
 * enumerated.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.DB
{
	internal static class ElementIdExtensions
	{
		public static IEnumerable<ElementId> Append(this IEnumerable<ElementId> source, long id)
		{
			// No overload here takes an ElementId, so this call binds to LINQ's Enumerable.Append.
			return source.Append(new ElementId(id));
		}

		public static IEnumerable<ElementId> Append(this IEnumerable<ElementId> source, params long[] ids)
		{
			return source.Append(ids.AsEnumerable());
		}

		public static IEnumerable<ElementId> Append(this IEnumerable<ElementId> source, IEnumerable<long> ids)
		{
			return source.Concat(ids.Select(id => new ElementId(id)));
		}
	}
}
