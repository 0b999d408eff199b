// Stand-in for the Revit API (RevitAPI.dll): Element and the element classes the add-in's callers
// name. Elements are handles (document, id); their state lives in the document table.
using System;
using System.Collections.Generic;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A handle to one element. Every lookup makes a new handle; Dispose only retires this handle.
    /// A handle whose element was deleted, rolled back or whose document was closed is invalid and
    /// throws InvalidObjectException.
    /// </summary>
    public class Element : IDisposable
    {
        private Document document;
        private long id;
        private long serial;
        private bool disposed;

        internal Element()
        {
        }

        public Document Document => this.Data != null ? this.document : null;

        public bool IsValidObject => !this.disposed && this.document?.Find(this.id, this.serial) != null;

        public ElementId Id => new ElementId(this.Data.Id);

        /// <summary>
        /// Never null. Setting it needs an open transaction.
        /// </summary>
        public string Name
        {
            get => this.Data.Name;
            set => this.Edit().Name = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// Null for elements without a category (patterns, assets, families).
        /// </summary>
        public Category Category => Category.From(this.Data.Category);

        /// <summary>
        /// The built-in parameters of the element's class, then the bound shared parameters.
        /// </summary>
        public ParameterSet Parameters => new ParameterSet(Parameter.For(this));

        public ElementId LevelId => this.RefId("LevelId");

        /// <summary>
        /// Null unless the element has geometry (walls do); the view is ignored.
        /// </summary>
        public virtual BoundingBoxXYZ get_BoundingBox(View view) => null;

        public void Dispose()
        {
            this.disposed = true;
        }

        internal ElementData Data => (this.disposed ? null : this.document?.Find(this.id, this.serial))
            ?? throw new InvalidObjectException("The element handle is no longer valid (deleted, rolled back, disposed or its document closed).");

        internal static Element Wrap(Document document, ElementData data)
        {
            var element = (Element)Activator.CreateInstance(data.Type, nonPublic: true);
            element.document = document;
            element.id = data.Id;
            element.serial = data.Serial;
            return element;
        }

        /// <summary>
        /// The element's row for writing; throws unless a transaction is open.
        /// </summary>
        internal ElementData Edit()
        {
            var data = this.Data;
            this.document.RequireTransaction();
            return data;
        }

        internal ElementId RefId(string name) => new ElementId(this.Data.Ref(name));

        internal double GetDouble(BuiltInParameter parameter) => this.Data.Params.TryGetValue((long)parameter, out var value) && value is double d ? d : 0d;
    }

    /// <summary>
    /// Types can be duplicated: the copy has the same class, category, family, parameter values and
    /// compound structure, a new id and the given name.
    /// </summary>
    public class ElementType : Element
    {
        internal ElementType()
        {
        }

        /// <summary>
        /// Needs an open transaction; throws ArgumentException when another type of the same class
        /// already has this name (compared ordinally).
        /// </summary>
        public ElementType Duplicate(string name)
        {
            var data = this.Edit();
            return (ElementType)Wrap(this.Document, this.Document.DuplicateElement(data, name));
        }
    }

    public class HostObjAttributes : ElementType
    {
        internal HostObjAttributes()
        {
        }

        /// <summary>
        /// A copy the caller may change freely; null for types without layers (curtain walls).
        /// </summary>
        public CompoundStructure GetCompoundStructure() => this.Data.Structure?.Clone();

        /// <summary>
        /// Stores a copy. Needs an open transaction and throws ArgumentException when IsValid fails.
        /// </summary>
        public void SetCompoundStructure(CompoundStructure structure)
        {
            if (structure == null)
            {
                throw new ArgumentNullException(nameof(structure));
            }

            var data = this.Edit();

            if (!structure.IsValid(this.Document, out _, out _))
            {
                throw new ArgumentException("The compound structure is not valid.", nameof(structure));
            }

            data.Structure = structure.Clone();
        }
    }

    public class WallType : HostObjAttributes
    {
        internal WallType()
        {
        }

        public WallKind Kind => this.Data.Props.TryGetValue("Kind", out var kind) ? (WallKind)Enum.Parse(typeof(WallKind), kind) : WallKind.Basic;
    }

    public class CeilingType : HostObjAttributes
    {
        internal CeilingType()
        {
        }
    }

    public class HostObject : Element
    {
        internal HostObject()
        {
        }
    }

    /// <summary>
    /// A wall of a type on a level. Its model box spans from the level's elevation plus the base
    /// offset up by the wall's height; X and Y are not modelled (zero).
    /// </summary>
    public class Wall : HostObject
    {
        internal Wall()
        {
        }

        public WallType WallType => this.Document.GetElement(this.RefId("TypeId")) as WallType;

        public override BoundingBoxXYZ get_BoundingBox(View view)
        {
            var level = this.Document.GetElement(this.LevelId) as Level;
            var bottom = (level?.Elevation ?? 0d) + this.GetDouble(BuiltInParameter.WALL_BASE_OFFSET);
            var top = bottom + this.GetDouble(BuiltInParameter.WALL_USER_HEIGHT_PARAM);
            return new BoundingBoxXYZ { Min = new XYZ(0, 0, bottom), Max = new XYZ(0, 0, top) };
        }
    }

    public class Level : Element
    {
        internal Level()
        {
        }

        public double Elevation => this.GetDouble(BuiltInParameter.LEVEL_ELEV);
    }

    public class View : Element
    {
        internal View()
        {
        }
    }

    public class Family : Element
    {
        internal Family()
        {
        }
    }

    /// <summary>
    /// The pattern and asset ids are InvalidElementId when unset or when the element they named was
    /// deleted.
    /// </summary>
    public class Material : Element
    {
        internal Material()
        {
        }

        public ElementId SurfaceForegroundPatternId => this.RefId(nameof(this.SurfaceForegroundPatternId));

        public ElementId SurfaceBackgroundPatternId => this.RefId(nameof(this.SurfaceBackgroundPatternId));

        public ElementId CutForegroundPatternId => this.RefId(nameof(this.CutForegroundPatternId));

        public ElementId CutBackgroundPatternId => this.RefId(nameof(this.CutBackgroundPatternId));

        public ElementId StructuralAssetId => this.RefId(nameof(this.StructuralAssetId));

        public ElementId ThermalAssetId => this.RefId(nameof(this.ThermalAssetId));

        public ElementId AppearanceAssetId => this.RefId(nameof(this.AppearanceAssetId));
    }

    public class FillPatternElement : Element
    {
        internal FillPatternElement()
        {
        }
    }

    public class LinePatternElement : Element
    {
        internal LinePatternElement()
        {
        }
    }

    public class PropertySetElement : Element
    {
        internal PropertySetElement()
        {
        }
    }

    public class AppearanceAssetElement : Element
    {
        internal AppearanceAssetElement()
        {
        }
    }

    public class LineAndTextAttrSymbol : ElementType
    {
        internal LineAndTextAttrSymbol()
        {
        }
    }

    /// <summary>
    /// An element type of its own: the purge commands keep its fixed ids when purging element
    /// types, but not when purging line and text symbols, which it is not.
    /// </summary>
    public class DimensionType : ElementType
    {
        internal DimensionType()
        {
        }
    }

    public class TextElementType : LineAndTextAttrSymbol
    {
        internal TextElementType()
        {
        }
    }

    public class TextNoteType : TextElementType
    {
        internal TextNoteType()
        {
        }
    }

    /// <summary>
    /// Made by the first binding of a shared parameter; its id is the parameter's Id on elements.
    /// Deleting it removes the parameter everywhere.
    /// </summary>
    public class SharedParameterElement : Element
    {
        private static readonly Dictionary<string, StorageType> Storage = new Dictionary<string, StorageType>
        {
            ["TEXT"] = StorageType.String, ["URL"] = StorageType.String, ["MATERIAL"] = StorageType.String,
            ["LENGTH"] = StorageType.Double, ["AREA"] = StorageType.Double, ["VOLUME"] = StorageType.Double, ["ANGLE"] = StorageType.Double, ["NUMBER"] = StorageType.Double,
            ["INTEGER"] = StorageType.Integer, ["YESNO"] = StorageType.Integer,
        };

        internal SharedParameterElement()
        {
        }

        /// <summary>
        /// The storage of a shared parameter file DATATYPE; throws InvalidOperationException for others.
        /// </summary>
        internal static StorageType StorageOf(string dataType)
        {
            return dataType != null && Storage.TryGetValue(dataType, out var storage) ? storage : throw new InvalidOperationException("Unsupported shared parameter data type \"" + dataType + "\".");
        }
    }

    /// <summary>
    /// One value per built-in category; compare categories by Id.
    /// </summary>
    public class Category
    {
        internal Category(BuiltInCategory category)
        {
            this.BuiltInCategory = category;
        }

        public BuiltInCategory BuiltInCategory { get; }

        public ElementId Id => new ElementId(this.BuiltInCategory);

        public string Name => this.BuiltInCategory.ToString().Substring("OST_".Length);

        internal static Category From(BuiltInCategory category) => category == BuiltInCategory.INVALID ? null : new Category(category);
    }

    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public static XYZ operator -(XYZ left, XYZ right) => new XYZ(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }

        public XYZ Max { get; set; }
    }
}
