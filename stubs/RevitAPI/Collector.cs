// Stand-in for the Revit API (RevitAPI.dll): FilteredElementCollector and the parameter filter
// classes the add-in's DocumentExtensions build.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Collects new handles for the document's elements in ascending id order, at the time of
    /// enumeration. OfClass matches the class and its subclasses.
    /// </summary>
    public class FilteredElementCollector : IEnumerable<Element>, IDisposable
    {
        private readonly Document document;
        private readonly List<Func<Element, bool>> filters = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document)
        {
            this.document = document ?? throw new ArgumentNullException(nameof(document));
        }

        /// <summary>
        /// Views are not modelled, so collecting by view throws NotSupportedException.
        /// </summary>
        public FilteredElementCollector(Document document, ElementId viewId)
            : this(document)
        {
            // Revit collects the elements visible in the given view; this stub throws instead,
            // after the document constructor has already run.
            throw new NotSupportedException("The stand-in does not model views; collect from the whole document.");
        }

        public FilteredElementCollector OfClass(Type type)
        {
            var elementType = type ?? throw new ArgumentNullException(nameof(type));
            // Revit rejects some Element subclasses in OfClass with an ArgumentException; this
            // stub accepts any type, including types that are not elements.
            this.filters.Add(elementType.IsInstanceOfType);
            return this;
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            this.filters.Add(x => x.Category?.BuiltInCategory == category);
            return this;
        }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            this.filters.Add((filter ?? throw new ArgumentNullException(nameof(filter))).Passes);
            return this;
        }

        public ICollection<ElementId> ToElementIds() => this.Select(x => x.Id).ToList();

        public IList<Element> ToElements() => this.ToList();

        /// <summary>
        /// Revit throws when a collector with no filter applied is enumerated; this stub then
        /// returns every element of the document.
        /// </summary>
        public IEnumerator<Element> GetEnumerator()
        {
            return this.document.State.Elements.Values
                .Select(x => Element.Wrap(this.document, x))
                .Where(x => this.filters.All(f => f(x)))
                .ToList()
                .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        /// <summary>
        /// Revit's Dispose releases the collector's native object; here it does nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public abstract class ElementFilter : IDisposable
    {
        internal ElementFilter()
        {
        }

        public void Dispose()
        {
        }

        internal abstract bool Passes(Element element);
    }

    public class ElementParameterFilter : ElementFilter
    {
        private readonly FilterRule rule;

        public ElementParameterFilter(FilterRule rule)
        {
            this.rule = rule ?? throw new ArgumentNullException(nameof(rule));
        }

        internal override bool Passes(Element element) => this.rule.Passes(element);
    }

    public abstract class FilterRule : IDisposable
    {
        internal FilterRule()
        {
        }

        public void Dispose()
        {
        }

        internal abstract bool Passes(Element element);
    }

    /// <summary>
    /// Passes elements that have the provider's parameter as a string satisfying the evaluator;
    /// elements without it fail.
    /// </summary>
    public class FilterStringRule : FilterRule
    {
        private readonly FilterableValueProvider valueProvider;
        private readonly FilterStringRuleEvaluator evaluator;
        private readonly string ruleString;

        public FilterStringRule(FilterableValueProvider valueProvider, FilterStringRuleEvaluator evaluator, string ruleString)
        {
            this.valueProvider = valueProvider ?? throw new ArgumentNullException(nameof(valueProvider));
            this.evaluator = evaluator ?? throw new ArgumentNullException(nameof(evaluator));
            this.ruleString = ruleString ?? throw new ArgumentNullException(nameof(ruleString));
        }

        internal override bool Passes(Element element)
        {
            var parameter = this.valueProvider.Find(element);
            return parameter != null && parameter.StorageType == StorageType.String && this.evaluator.Evaluate(parameter.AsString(), this.ruleString);
        }
    }

    public abstract class FilterableValueProvider : IDisposable
    {
        internal FilterableValueProvider()
        {
        }

        public void Dispose()
        {
        }

        internal abstract Parameter Find(Element element);
    }

    /// <summary>
    /// Finds the element's parameter whose Id is the given one (built-in: new ElementId(bip)).
    /// </summary>
    public class ParameterValueProvider : FilterableValueProvider
    {
        private readonly ElementId parameter;

        public ParameterValueProvider(ElementId parameter)
        {
            this.parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
        }

        internal override Parameter Find(Element element) => element.Parameters.OfType<Parameter>().FirstOrDefault(x => x.Id == this.parameter);
    }

    public abstract class FilterStringRuleEvaluator : IDisposable
    {
        internal FilterStringRuleEvaluator()
        {
        }

        public void Dispose()
        {
        }

        internal abstract bool Evaluate(string value, string ruleString);
    }

    /// <summary>
    /// Ordinal, case-sensitive equality.
    /// </summary>
    public class FilterStringEquals : FilterStringRuleEvaluator
    {
        internal override bool Evaluate(string value, string ruleString) => string.Equals(value, ruleString, StringComparison.Ordinal);
    }
}
