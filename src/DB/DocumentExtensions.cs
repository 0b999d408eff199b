/*
 * Wraps Revit's FilteredElementCollector and Document.GetElement as extension methods so callers
 * can fetch elements by class, category, view or an exact string parameter value, and look up
 * single elements or element types by id. Each Filter and FilterIds overload builds a new
 * collector. It narrows the collector by the class of T first, then by any category, view or
 * parameter rule, and materializes the result before the collector is disposed. The GetElement and
 * GetElementType chains route every int, long and ElementId overload into one cast-based lookup,
 * with an optional throw when nothing is found.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.DB
{
	internal static class DocumentExtensions
	{
		public static List<T> Filter<T>(this Document document) where T : Element
		{
			using (FilteredElementCollector collector = new FilteredElementCollector(document))
			{
				// ToList runs the collector to completion inside the using block; a lazy sequence
				// returned from here would be enumerated after the collector was disposed.
				return collector.OfClass(typeof(T)).Cast<T>().ToList();
			}
		}

		public static List<T> Filter<T>(this Document document, BuiltInCategory category) where T : Element
		{
			using (FilteredElementCollector collector = new FilteredElementCollector(document))
			{
				return collector.OfClass(typeof(T)).OfCategory(category).Cast<T>().ToList();
			}
		}

		/// <summary>
		/// Matches elements whose built-in string parameter equals value, through an
		/// ElementParameterFilter; every filter object is disposable, so each one gets its own
		/// using and is released once the list is built.
		/// </summary>
		public static List<T> Filter<T>(this Document document, BuiltInParameter parameter, string value) 
			where T : Element
		{
			using (ParameterValueProvider rvp = new ParameterValueProvider(new ElementId(parameter)))
			using (FilterStringEquals evaluator = new FilterStringEquals())
			using (FilterStringRule rule = new FilterStringRule(rvp, evaluator, value))
			using (ElementParameterFilter filter = new ElementParameterFilter(rule))
			using (FilteredElementCollector collector = new FilteredElementCollector(document))
			{
				return collector.OfClass(typeof(T)).WherePasses(filter).Cast<T>().ToList();
			}
		}

		public static List<T> Filter<T>(this Document document, ElementId viewId) 
			where T : Element
		{
			// Passing the view id limits the collector to elements visible in that view rather
			// than the whole document.
			using (FilteredElementCollector collector = new FilteredElementCollector(document, viewId))
			{
				return collector.OfClass(typeof(T)).Cast<T>().ToList();
			}
		}

        /// <summary>
        /// Both View overloads only forward view.Id, so a null view throws NullReferenceException
        /// before any collection starts.
        /// </summary>
        public static List<T> Filter<T>(this Document document, View view)
            where T : Element
        {
            return Filter<T>(document, view.Id);
        }

        public static List<T> Filter<T>(this Document document, ElementId viewId, BuiltInCategory category) 
			where T : Element
		{
			using (FilteredElementCollector collector = new FilteredElementCollector(document, viewId))
			{
				return collector.OfClass(typeof(T)).OfCategory(category).Cast<T>().ToList();
			}
		}

        public static List<T> Filter<T>(this Document document, View view, BuiltInCategory category)
            where T : Element
        {
            return Filter<T>(document, view.Id, category);
        }

        /// <summary>
        /// Returns only ids, so no Element wrappers are created; ToElementIds already gives a
        /// filled collection, so no ToList is needed before the collector is disposed.
        /// </summary>
        public static ICollection<ElementId> FilterIds<T>(this Document document) where T : Element
		{
			using (FilteredElementCollector collector = new FilteredElementCollector(document))
			{
				return collector.OfClass(typeof(T)).ToElementIds();
			}
		}

		public static ICollection<ElementId> FilterIds<T>(this Document document, BuiltInCategory category) where T : Element
		{
			using (FilteredElementCollector collector = new FilteredElementCollector(document))
			{
				return collector.OfClass(typeof(T)).OfCategory(category).ToElementIds();
			}
		}

		public static ICollection<ElementId> FilterIds<T>(this Document document, ElementId viewId) where T : Element
		{
			using (FilteredElementCollector collector = new FilteredElementCollector(document, viewId))
			{
				return collector.OfClass(typeof(T)).ToElementIds();
			}
		}

        public static ICollection<ElementId> FilterIds<T>(this Document document, View view) where T : Element
        {
            return FilterIds<T>(document, view.Id);
        }

        public static ICollection<ElementId> FilterIds<T>(this Document document, ElementId viewId, BuiltInCategory category) where T : Element
		{
			using (FilteredElementCollector collector = new FilteredElementCollector(document, viewId))
			{
				return collector.OfClass(typeof(T)).OfCategory(category).ToElementIds();
			}
		}

		public static ICollection<ElementId> FilterIds<T>(this Document document, View view, BuiltInCategory category) where T : Element
		{
			return FilterIds<T>(document, view.Id, category);
		}

		/// <summary>
		/// The overloads without a flag all pass throwIfNotFound false, so a missing id gives null
		/// rather than an exception.
		/// </summary>
		public static Element GetElement(this Document document, long elementId)
		{
			return GetElement<Element>(document, elementId, throwIfNotFound: false);
		}

		public static Element GetElement(this Document document, ElementId elementId)
		{
			return GetElement<Element>(document, elementId, throwIfNotFound: false);
		}

		public static T GetElement<T>(this Document document, long elementId) where T : Element
		{
			return GetElement<T>(document, elementId, throwIfNotFound: false);
		}

		public static T GetElement<T>(this Document document, ElementId elementId) where T : Element
		{
			// This is a plain cast: a missing id gives null, but an element of another class
			// throws InvalidCastException instead of returning null.
			return (T)document.GetElement(elementId);
		}

		public static T GetElement<T>(this Document document, long elementId, bool throwIfNotFound) where T : Element
		{
			return GetElement<T>(document, new ElementId(elementId), throwIfNotFound);
		}

		public static T GetElement<T>(this Document document, ElementId elementId, bool throwIfNotFound) where T : Element
		{
			// Example: GetElement<Wall>(doc, 123, true) with no such element throws
			// ElementNotFoundException with the message "Wall with ID 123 not found"; with false
			// it returns null.
			T element = document.GetElement<T>(elementId);
			if (element == null && throwIfNotFound)
			{
				throw new ElementNotFoundException(string.Format("{0} with ID {1} not found", typeof(T).Name, elementId.Value));
			}
			return element;
		}

		/// <summary>
		/// Gets an Element from the RevitDocument by the Element's name.
		/// </summary>
		public static T GetElementByName<T>(this Document document, string name, StringComparison comparisonType = StringComparison.InvariantCultureIgnoreCase) 
			where T : Element
		{
			// Collects every element of type T and takes the first whose Name matches under
			// comparisonType, which ignores case by default.
			List<T> elements = document.Filter<T>();

			T element = elements.GetByName<T>(name, comparisonType);

			// Every collected element except the match is passed to DisposeAll, leaving the
			// returned element as the only one the caller holds.
			elements.Except(element).DisposeAll();

			return element;
		}

		public static ElementType GetElementType(this Document document, int elementTypeId)
		{
			// The int id widens to long and then becomes an ElementId; as with GetElement, a
			// missing type gives null.
			return GetElementType<ElementType>(document, (long)elementTypeId, throwIfNotFound: false);
		}

		public static ElementType GetElementType(this Document document, ElementId elementTypeId)
		{
			return GetElementType<ElementType>(document, elementTypeId, throwIfNotFound: false);
		}

		public static T GetElementType<T>(this Document document, int elementTypeId) where T : ElementType
		{
			return GetElementType<T>(document, (long)elementTypeId, throwIfNotFound: false);
		}

		public static T GetElementType<T>(this Document document, ElementId elementTypeId) where T : ElementType
		{
			// Type lookups reuse GetElement<T>, so the same rule applies here: null when the id is
			// missing, InvalidCastException when it has the wrong class.
			return GetElement<T>(document, elementTypeId);
		}

		public static T GetElementType<T>(this Document document, long elementTypeId, bool throwIfNotFound) where T : ElementType
		{
			return GetElementType<T>(document, new ElementId(elementTypeId), throwIfNotFound);
		}

		public static T GetElementType<T>(this Document document, ElementId elementTypeId, bool throwIfNotFound) where T : ElementType
		{
			T elementType = document.GetElementType<T>(elementTypeId);
			if (elementType == null && throwIfNotFound)
			{
				throw new ElementNotFoundException(string.Format("{0} with ID {1} not found", typeof(T).Name, elementTypeId.Value));
			}
			return elementType;
		}

		public static ElementId IdOrInvalid(this Element element)
		{
			// A null element maps to InvalidElementId, so callers can pass an optional element
			// where an id is required.
			return element?.Id ?? ElementId.InvalidElementId;
		}

		public static bool IsValid(this ElementId id)
		{
			// Returns false for both a null id and InvalidElementId; MaterialExtensions relies on
			// this to skip unset pattern and asset ids.
			return id != null && id != ElementId.InvalidElementId;
		}
	}
}
