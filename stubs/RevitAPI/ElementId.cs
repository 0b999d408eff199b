// Stand-in for the Revit API (RevitAPI.dll): ElementId, written from the add-in's callers.
using System;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Identifies an element within its document. Ids compare by value; -1 is the invalid id and
    /// built-in parameters and categories use negative ids. There is deliberately no implicit
    /// conversion from long.
    /// </summary>
    public class ElementId : IEquatable<ElementId>
    {
        public ElementId(long id)
        {
            this.Value = id;
        }

        public ElementId(BuiltInParameter parameterId)
            : this((long)parameterId)
        {
        }

        public ElementId(BuiltInCategory categoryId)
            : this((long)categoryId)
        {
        }

        public static ElementId InvalidElementId { get; } = new ElementId(-1L);

        public long Value { get; }

        public int IntegerValue => unchecked((int)this.Value);

        public static bool operator ==(ElementId left, ElementId right) => left is null ? right is null : left.Equals(right);

        public static bool operator !=(ElementId left, ElementId right) => !(left == right);

        public bool Equals(ElementId other) => other is object && other.Value == this.Value;

        public override bool Equals(object obj) => this.Equals(obj as ElementId);

        public override int GetHashCode() => this.Value.GetHashCode();

        public override string ToString() => this.Value.ToString(CultureInfo.InvariantCulture);
    }
}
