// Stand-in for the Revit API (RevitAPI.dll): the document table behind the element handles. Not
// part of the API surface; written for the add-in's callers, which keep handles across transactions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// One row of the document table. Handles read and write it through their document, and the
    /// transactions snapshot the whole table, so a handle always shows the current state.
    /// </summary>
    internal sealed class ElementData
    {
        /// <summary>References whose deletion deletes this element too.</summary>
        public static readonly string[] OwningRefs = { "TypeId", "FamilyId", "LevelId" };

        public long Id;

        /// <summary>Unique per creation and never reused, so a handle to a rolled-back element stays invalid.</summary>
        public long Serial;

        /// <summary>Class name below Autodesk.Revit.DB, for example "WallType".</summary>
        public string Class;

        public string Name = "";

        public BuiltInCategory Category = BuiltInCategory.INVALID;

        public bool Undeletable;

        /// <summary>Plain values such as Kind, or a shared parameter's Guid, DataType and binding.</summary>
        public Dictionary<string, string> Props = new Dictionary<string, string>();

        /// <summary>Ids of other elements by role, for example TypeId, LevelId or SurfaceForegroundPatternId.</summary>
        public Dictionary<string, long> Refs = new Dictionary<string, long>();

        /// <summary>Parameter values by parameter id: negative for built-in, the shared parameter element's id otherwise. Null is no value.</summary>
        public Dictionary<long, object> Params = new Dictionary<long, object>();

        public CompoundStructure Structure;

        public Type Type => ElementClasses.Resolve(this.Class);

        public bool IsType => typeof(ElementType).IsAssignableFrom(this.Type);

        public long Ref(string name) => this.Refs.TryGetValue(name, out var id) ? id : -1L;

        public ElementData Clone()
        {
            var copy = (ElementData)this.MemberwiseClone();
            copy.Props = new Dictionary<string, string>(this.Props);
            copy.Refs = new Dictionary<string, long>(this.Refs);
            copy.Params = new Dictionary<long, object>(this.Params);
            copy.Structure = this.Structure?.Clone();
            return copy;
        }
    }

    /// <summary>
    /// Everything a transaction restores: the elements, id allocation and the modified flag.
    /// </summary>
    internal sealed class DocumentState
    {
        /// <summary>Ids handed out without a chosen id start here, above the ids fixtures and family templates use.</summary>
        public const long FirstFreeId = 100000;

        public SortedDictionary<long, ElementData> Elements = new SortedDictionary<long, ElementData>();

        public long NextId = FirstFreeId;

        public bool Modified;

        public DocumentState Clone()
        {
            var copy = new DocumentState { NextId = this.NextId, Modified = this.Modified };

            foreach (var data in this.Elements.Values)
            {
                copy.Elements.Add(data.Id, data.Clone());
            }

            return copy;
        }
    }

    /// <summary>
    /// Maps the class names stored in the table and in files to the handle classes.
    /// </summary>
    internal static class ElementClasses
    {
        private const string Prefix = "Autodesk.Revit.DB.";

        private static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>();

        public static Type Resolve(string name)
        {
            lock (Types)
            {
                if (!Types.TryGetValue(name ?? "", out var type))
                {
                    type = typeof(Element).Assembly.GetType(Prefix + name);

                    if (type == null || type.IsAbstract || !typeof(Element).IsAssignableFrom(type))
                    {
                        throw new InvalidDataException("Unknown element class \"" + name + "\".");
                    }

                    Types.Add(name, type);
                }

                return type;
            }
        }

        public static string NameOf(Type type) => type.FullName.Substring(Prefix.Length);

        public static BuiltInCategory DefaultCategory(Type type)
        {
            if (typeof(WallType).IsAssignableFrom(type) || typeof(Wall).IsAssignableFrom(type))
            {
                return BuiltInCategory.OST_Walls;
            }

            if (typeof(CeilingType).IsAssignableFrom(type))
            {
                return BuiltInCategory.OST_Ceilings;
            }

            if (typeof(Level).IsAssignableFrom(type))
            {
                return BuiltInCategory.OST_Levels;
            }

            if (typeof(Material).IsAssignableFrom(type))
            {
                return BuiltInCategory.OST_Materials;
            }

            return typeof(View).IsAssignableFrom(type) ? BuiltInCategory.OST_Views : BuiltInCategory.INVALID;
        }
    }

    internal sealed class BuiltInParameterInfo
    {
        public BuiltInParameterInfo(string name, StorageType storageType, Type owner, bool readOnly = false)
        {
            this.Name = name;
            this.StorageType = storageType;
            this.Owner = owner;
            this.ReadOnly = readOnly;
        }

        public string Name { get; }

        public StorageType StorageType { get; }

        /// <summary>The class whose elements (and subclasses) carry the parameter.</summary>
        public Type Owner { get; }

        public bool ReadOnly { get; }
    }

    /// <summary>
    /// Which built-in parameters each element class carries, and how they are stored.
    /// </summary>
    internal static class BuiltInParameters
    {
        private static readonly Dictionary<BuiltInParameter, BuiltInParameterInfo> Table = new Dictionary<BuiltInParameter, BuiltInParameterInfo>
        {
            [BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM] = new BuiltInParameterInfo("Family Name", StorageType.String, typeof(ElementType), readOnly: true),
            [BuiltInParameter.ALL_MODEL_MODEL] = new BuiltInParameterInfo("Model", StorageType.String, typeof(HostObjAttributes)),
            [BuiltInParameter.ALL_MODEL_MANUFACTURER] = new BuiltInParameterInfo("Manufacturer", StorageType.String, typeof(HostObjAttributes)),
            [BuiltInParameter.ALL_MODEL_URL] = new BuiltInParameterInfo("URL", StorageType.String, typeof(HostObjAttributes)),
            [BuiltInParameter.ALL_MODEL_DESCRIPTION] = new BuiltInParameterInfo("Description", StorageType.String, typeof(HostObjAttributes)),
            [BuiltInParameter.ALL_MODEL_TYPE_COMMENTS] = new BuiltInParameterInfo("Type Comments", StorageType.String, typeof(HostObjAttributes)),
            [BuiltInParameter.UNIFORMAT_CODE] = new BuiltInParameterInfo("Assembly Code", StorageType.String, typeof(HostObjAttributes)),
            [BuiltInParameter.FIRE_RATING] = new BuiltInParameterInfo("Fire Rating", StorageType.String, typeof(WallType)),
            [BuiltInParameter.FUNCTION_PARAM] = new BuiltInParameterInfo("Function", StorageType.Integer, typeof(WallType)),
            [BuiltInParameter.WRAPPING_AT_INSERTS_PARAM] = new BuiltInParameterInfo("Wrap at Inserts", StorageType.Integer, typeof(WallType)),
            [BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL] = new BuiltInParameterInfo("Enable Analytical Model", StorageType.Integer, typeof(WallType)),
            [BuiltInParameter.WALL_USER_HEIGHT_PARAM] = new BuiltInParameterInfo("Unconnected Height", StorageType.Double, typeof(Wall)),
            [BuiltInParameter.WALL_BASE_OFFSET] = new BuiltInParameterInfo("Base Offset", StorageType.Double, typeof(Wall)),
            [BuiltInParameter.LEVEL_ELEV] = new BuiltInParameterInfo("Elevation", StorageType.Double, typeof(Level)),
        };

        public static BuiltInParameterInfo Get(BuiltInParameter parameter)
        {
            return Table.TryGetValue(parameter, out var info) ? info : throw new ArgumentException("Unknown built-in parameter " + parameter + ".", nameof(parameter));
        }

        public static IEnumerable<BuiltInParameter> For(Type type)
        {
            return Table.Where(x => x.Value.Owner.IsAssignableFrom(type)).Select(x => x.Key);
        }

        public static bool Carries(Type type, BuiltInParameter parameter) => Table.TryGetValue(parameter, out var info) && info.Owner.IsAssignableFrom(type);
    }
}
