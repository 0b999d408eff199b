// Stand-in for the Revit API (RevitAPI.dll): Parameter, ParameterSet and definitions, written from
// the add-in's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A handle to one parameter of one element; values are read from and written to the document
    /// table. Set needs an open transaction, a writable parameter and the matching storage type,
    /// otherwise it throws InvalidOperationException. Lengths are in feet.
    /// </summary>
    public class Parameter
    {
        private readonly Element element;
        private readonly long id;

        internal Parameter(Element element, long id)
        {
            this.element = element;
            this.id = id;
        }

        /// <summary>
        /// Built-in: new ElementId(bip). Shared: the id of the shared parameter element.
        /// </summary>
        public ElementId Id => new ElementId(this.id);

        public bool IsShared => this.id > 0;

        public Guid GUID => this.IsShared ? Guid.Parse(this.Shared.Props["Guid"]) : throw new InvalidOperationException("Only shared parameters have a GUID.");

        /// <summary>
        /// An InternalDefinition; shared parameters report BuiltInParameter.INVALID.
        /// </summary>
        public Definition Definition => this.IsShared
            ? new InternalDefinition(BuiltInParameter.INVALID, this.Shared.Name)
            : new InternalDefinition((BuiltInParameter)this.id, BuiltInParameters.Get((BuiltInParameter)this.id).Name);

        public StorageType StorageType => this.IsShared
            ? SharedParameterElement.StorageOf(this.Shared.Props["DataType"])
            : BuiltInParameters.Get((BuiltInParameter)this.id).StorageType;

        public bool IsReadOnly => !this.IsShared && BuiltInParameters.Get((BuiltInParameter)this.id).ReadOnly;

        public bool HasValue => this.Value != null;

        private object Value
        {
            get
            {
                var data = this.element.Data;

                if (!data.Params.TryGetValue(this.id, out var value) && this.IsShared)
                {
                    throw new InvalidObjectException("The shared parameter is no longer on the element.");
                }

                return value;
            }
        }

        private ElementData Shared => this.element.Document.FindData(this.id) ?? throw new InvalidObjectException("The shared parameter no longer exists.");

        /// <summary>
        /// Null when the parameter is not a string or has no value.
        /// </summary>
        public string AsString() => this.Value as string;

        public double AsDouble() => this.Value is double value ? value : 0d;

        public int AsInteger() => this.Value is int value ? value : 0;

        public bool Set(double value) => this.Store(StorageType.Double, value);

        public bool Set(int value) => this.Store(StorageType.Integer, value);

        /// <summary>
        /// Null clears the value.
        /// </summary>
        public bool Set(string value) => this.Store(StorageType.String, value);

        internal static IEnumerable<Parameter> For(Element element)
        {
            var data = element.Data;
            var builtIn = BuiltInParameters.For(data.Type).Select(x => (long)x);
            var shared = data.Params.Keys.Where(x => x > 0).OrderBy(x => x);
            return builtIn.Concat(shared).Select(x => new Parameter(element, x)).ToList();
        }

        private bool Store(StorageType storageType, object value)
        {
            var data = this.element.Edit();
            var name = this.Definition.Name;

            if (this.IsReadOnly)
            {
                throw new InvalidOperationException("Parameter \"" + name + "\" is read-only.");
            }

            if (this.StorageType != storageType)
            {
                throw new InvalidOperationException("Parameter \"" + name + "\" stores " + this.StorageType + ", not " + storageType + ".");
            }

            _ = this.Value;
            data.Params[this.id] = value;
            return true;
        }
    }

    public class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> parameters;

        internal ParameterSet(IEnumerable<Parameter> parameters)
        {
            this.parameters = parameters.ToList();
        }

        public int Size => this.parameters.Count;

        public IEnumerator GetEnumerator() => this.parameters.GetEnumerator();
    }

    public abstract class Definition
    {
        internal Definition(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
    }

    public class InternalDefinition : Definition
    {
        internal InternalDefinition(BuiltInParameter builtInParameter, string name)
            : base(name)
        {
            this.BuiltInParameter = builtInParameter;
        }

        public BuiltInParameter BuiltInParameter { get; }
    }

    /// <summary>
    /// A definition read from a shared parameter file. Bindings find it by GUID.
    /// </summary>
    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(Guid guid, string name, string dataType, bool visible)
            : base(name)
        {
            this.GUID = guid;
            this.DataType = dataType;
            this.Visible = visible;
        }

        public Guid GUID { get; }

        public bool Visible { get; }

        /// <summary>The file's DATATYPE keyword, for example TEXT, URL or LENGTH.</summary>
        internal string DataType { get; }
    }
}
