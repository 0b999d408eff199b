// Stand-in for the Revit API (RevitAPI.dll): parameter bindings, category and element sets,
// written from the add-in's ParameterService and command signatures.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class CategorySet : IEnumerable
    {
        private readonly List<Category> categories = new List<Category>();

        public int Size => this.categories.Count;

        /// <summary>
        /// False when a category with the same Id is already in the set.
        /// </summary>
        public bool Insert(Category category)
        {
            if (category == null)
            {
                throw new ArgumentNullException(nameof(category));
            }

            if (this.Contains(category))
            {
                return false;
            }

            this.categories.Add(category);
            return true;
        }

        public bool Contains(Category category) => category != null && this.categories.Any(x => x.Id == category.Id);

        public IEnumerator GetEnumerator() => this.categories.GetEnumerator();

        internal IEnumerable<Category> Items => this.categories;
    }

    public class ElementSet : IEnumerable
    {
        private readonly List<Element> elements = new List<Element>();

        public int Size => this.elements.Count;

        public IEnumerator GetEnumerator() => this.elements.GetEnumerator();
    }

    public abstract class Binding
    {
        internal Binding()
        {
        }
    }

    public abstract class ElementBinding : Binding
    {
        internal ElementBinding(CategorySet categories)
        {
            this.Categories = categories ?? throw new ArgumentNullException(nameof(categories));
        }

        /// <summary>
        /// The live set: changes show in the next Insert or ReInsert of this binding.
        /// </summary>
        public CategorySet Categories { get; }
    }

    /// <summary>
    /// Puts the parameter on every element type of the bound categories (instance bindings are not
    /// modelled).
    /// </summary>
    public class TypeBinding : ElementBinding
    {
        internal TypeBinding(CategorySet categories)
            : base(categories)
        {
        }
    }

    /// <summary>
    /// The document's shared parameter bindings, keyed by the definition's GUID. A binding is kept
    /// on the document's shared parameter element, so transactions undo it with everything else.
    /// </summary>
    public class BindingMap
    {
        private readonly Document document;

        internal BindingMap(Document document)
        {
            this.document = document;
        }

        public int Size => this.document.State.Elements.Values.Count(IsBound);

        /// <summary>
        /// A new binding object with the bound categories, or null when the definition is not bound.
        /// </summary>
        public Binding this[Definition key]
        {
            get
            {
                var data = this.Find(key);

                if (data == null || !IsBound(data))
                {
                    return null;
                }

                var categories = new CategorySet();

                foreach (var category in Categories(data))
                {
                    categories.Insert(new Category(category));
                }

                return new TypeBinding(categories);
            }
        }

        public bool Contains(Definition key) => this[key] != null;

        /// <summary>
        /// Binds a shared definition and at once adds the parameter, without a value, to the
        /// matching elements. False when it is already bound. Needs an open transaction.
        /// </summary>
        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            this.document.RequireTransaction();
            return !this.Contains(key) && this.Bind(key, item, parameterGroup);
        }

        /// <summary>
        /// Binds or rebinds: elements of added categories get the parameter (existing values stay),
        /// elements of removed categories lose it. Needs an open transaction.
        /// </summary>
        public bool ReInsert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            this.document.RequireTransaction();
            return this.Bind(key, item, parameterGroup);
        }

        internal static bool IsBound(ElementData data) => data.Class == nameof(SharedParameterElement) && data.Props.ContainsKey("Binding");

        internal static IEnumerable<BuiltInCategory> Categories(ElementData data)
        {
            return data.Props.TryGetValue("Categories", out var names)
                ? names.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), x))
                : Enumerable.Empty<BuiltInCategory>();
        }

        /// <summary>
        /// Whether a bound shared parameter belongs on the element.
        /// </summary>
        internal static bool Applies(ElementData parameter, ElementData element)
        {
            return IsBound(parameter)
                && element.IsType
                && Categories(parameter).Contains(element.Category);
        }

        private ElementData Find(Definition key)
        {
            var guid = (key ?? throw new ArgumentNullException(nameof(key))) is ExternalDefinition external ? external.GUID.ToString() : null;
            return this.document.State.Elements.Values.FirstOrDefault(x => x.Class == nameof(SharedParameterElement) && x.Props.TryGetValue("Guid", out var value) && value == guid);
        }

        private bool Bind(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            if (!(key is ExternalDefinition external))
            {
                throw new ArgumentException("Only shared parameter definitions can be bound.", nameof(key));
            }

            if (!(item is TypeBinding binding))
            {
                throw new ArgumentException("Only type bindings are modelled.", nameof(item));
            }

            var data = this.Find(key) ?? this.document.AddElement(new ElementData
            {
                Class = nameof(SharedParameterElement),
                Name = external.Name,
                Props = { ["Guid"] = external.GUID.ToString(), ["DataType"] = external.DataType, ["Visible"] = external.Visible ? "true" : "false" },
            });

            data.Props["Binding"] = "Type";
            data.Props["Group"] = parameterGroup.ToString();
            data.Props["Categories"] = string.Join(" ", binding.Categories.Items.Select(x => x.BuiltInCategory.ToString()));

            foreach (var element in this.document.State.Elements.Values)
            {
                if (Applies(data, element))
                {
                    if (!element.Params.ContainsKey(data.Id))
                    {
                        element.Params.Add(data.Id, null);
                    }
                }
                else
                {
                    element.Params.Remove(data.Id);
                }
            }

            return true;
        }
    }
}
