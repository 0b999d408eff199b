/*
 * Looks up an element's parameters by built-in id or shared-parameter GUID, reads them through
 * caller-supplied getters with fallbacks, and writes bool, int and string values. Reads and writes
 * both go through GetParameter, which scans element.Parameters in order and then either returns
 * null or throws ParameterNotFoundException, depending on throwIfMissing. The public setters all
 * route into one private overload that applies an Action only when a parameter was found.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.DB
{
	internal static class ElementExtensions
	{
		public static T GetByName<T>(this IEnumerable<T> elements, string name, StringComparison comparisonType = StringComparison.InvariantCultureIgnoreCase) where T : Element
		{
			// Returns the first element whose Name matches, or null when none does; later elements
			// with the same name are ignored.
			return elements.FirstOrDefault(x => x.Name.Equals(name, comparisonType));
		}

		public static Parameter GetParameter(this Element element, BuiltInParameter builtInParameter, bool throwIfMissing = true)
		{
			// Parameters whose definition is not an InternalDefinition are skipped, and the first
			// one carrying the requested BuiltInParameter wins.
			Parameter parameter = element.Parameters.OfType<Parameter>().FirstOrDefault(x =>
				x.Definition is InternalDefinition internalDefinition
				&& internalDefinition.BuiltInParameter == builtInParameter);

			if (parameter == null && throwIfMissing)
			{
				throw new ParameterNotFoundException($"BuiltInParameter \"{builtInParameter}\" not found on element of type {element.GetType().Name}");
			}

			return parameter;
		}

		public static Parameter GetParameter(this Element element, Guid guid, bool throwIfMissing = true)
		{
			// Only shared parameters are compared, since only those are identified by a GUID.
			Parameter parameter = element.Parameters.OfType<Parameter>().FirstOrDefault(x => 
				x.IsShared && x.GUID == guid);

			if (parameter == null && throwIfMissing)
			{
				throw new ParameterNotFoundException($"Shared Parameter with ID \"{guid}\" not found on element of type {element.GetType().Name}");
			}

			return parameter;
		}

		public static T GetParameterValueOrDefault<T>(this Element element, BuiltInParameter builtInParameter, Func<Parameter, T> getter)
		{
			return element.GetParameterValue<T>(builtInParameter, getter, defaultValue: default(T));
		}

		public static T GetParameterValue<T>(this Element element, BuiltInParameter builtInParameter, Func<Parameter, T> getter, T defaultValue)
		{
			return element.GetParameterValue(builtInParameter, getter, () => defaultValue);
		}

		/// <summary>
		/// Both delegates are checked before the lookup, so a null one throws even when the
		/// parameter exists; the default factory runs only when the parameter is missing, and an
		/// exception from getter propagates.
		/// </summary>
		public static T GetParameterValue<T>(this Element element, BuiltInParameter builtInParameter, Func<Parameter, T> getter, Func<T> defaultValueFunc)
		{
			if(getter == null)
			{
				throw new ArgumentNullException(nameof(getter));
			}

			if(defaultValueFunc == null)
			{
				throw new ArgumentNullException(nameof(defaultValueFunc));
			}

			Parameter parameter = element.GetParameter(builtInParameter, throwIfMissing: false);

			if(parameter == null)
			{
				return defaultValueFunc();
			}

			return getter(parameter);
		}

		public static string GetParameterAsStringOrDefault(this Element element, BuiltInParameter builtInParameter)
		{
			// A missing parameter yields null, which is default(string).
			return element.GetParameterValueOrDefault<string>(builtInParameter, p => p.AsString());
		}

		public static void SetParameter(this Element element, BuiltInParameter builtInParameter, bool value, bool throwIfMissing = true)
		{
			// A bool is written as 1 or 0 through the integer setter.
			element.SetParameter(builtInParameter, p => p.Set(value ? 1 : 0), throwIfMissing);
		}

		public static void SetParameter(this Element element, BuiltInParameter builtInParameter, int value, bool throwIfMissing = true)
		{
			element.SetParameter(builtInParameter, p => p.Set(value), throwIfMissing);
		}

		public static void SetParameter(this Element element, BuiltInParameter builtInParameter, string value, bool throwIfMissing = true)
		{
			element.SetParameter(builtInParameter, p => p.Set(value), throwIfMissing);
		}

		/// <summary>
		/// With throwIfMissing false, a missing parameter is skipped without notice, and the result
		/// of the setter call is not checked.
		/// </summary>
		private static void SetParameter(this Element element, BuiltInParameter builtInParameter, Action<Parameter> setter, bool throwIfMissing = true)
		{
			Parameter parameter = element.GetParameter(builtInParameter, throwIfMissing);
			if (parameter != null)
			{
				setter(parameter);
			}
		}
	}
}
