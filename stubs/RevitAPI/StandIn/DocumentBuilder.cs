// Stand-in for the Revit API (RevitAPI.dll): fixture API for hosts and tests to build documents.
// Not part of the Revit API; the add-in never imports this namespace.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.StandIn
{
    /// <summary>
    /// Builds a document directly, without transactions (inside an open one, the changes are part
    /// of it). Ids are chosen by the caller or handed out from 100000 up. Lengths are in feet.
    /// </summary>
    public sealed class DocumentBuilder
    {
        public DocumentBuilder(Application application, string title = "Project1", bool isFamilyDocument = false)
        {
            this.Document = (application ?? throw new ArgumentNullException(nameof(application))).NewDocument(title, isFamilyDocument);
        }

        public DocumentBuilder(Document document)
        {
            this.Document = document ?? throw new ArgumentNullException(nameof(document));
        }

        public Document Document { get; }

        /// <summary>
        /// Adds an element of any class, with its class's default category unless one is given.
        /// </summary>
        public T AddElement<T>(string name, long? id = null, BuiltInCategory category = BuiltInCategory.INVALID)
            where T : Element
        {
            var data = this.Document.AddElement(new ElementData { Class = ElementClasses.NameOf(typeof(T)), Name = name ?? "", Category = category }, id);
            return (T)Element.Wrap(this.Document, data);
        }

        public Level AddLevel(string name, double elevation = 0d, long? id = null)
        {
            return this.SetParameter(this.AddElement<Level>(name, id), BuiltInParameter.LEVEL_ELEV, elevation);
        }

        /// <summary>
        /// The family name defaults to "Basic Wall", "Curtain Wall" or "Stacked Wall" by kind.
        /// </summary>
        public WallType AddWallType(string name, WallKind kind = WallKind.Basic, string familyName = null, CompoundStructure structure = null, long? id = null)
        {
            var type = this.AddType<WallType>(name, familyName ?? kind + " Wall", structure, id);
            type.Data.Props["Kind"] = kind.ToString();
            return type;
        }

        public CeilingType AddCeilingType(string name, string familyName = "Compound Ceiling", CompoundStructure structure = null, long? id = null)
        {
            return this.AddType<CeilingType>(name, familyName, structure, id);
        }

        public Wall AddWall(WallType type, Level level, double height, double baseOffset = 0d, long? id = null)
        {
            var wall = this.AddElement<Wall>("", id);
            this.SetReference(wall, "TypeId", type.Id).SetReference(wall, "LevelId", level.Id);
            this.SetParameter(wall, BuiltInParameter.WALL_USER_HEIGHT_PARAM, height);
            this.SetParameter(wall, BuiltInParameter.WALL_BASE_OFFSET, baseOffset);
            wall.Data.Name = type.Name;
            return wall;
        }

        public Material AddMaterial(string name, long? id = null)
        {
            return this.AddElement<Material>(name, id);
        }

        /// <summary>
        /// Sets a reference by role: a Material property name (SurfaceForegroundPatternId, ...,
        /// AppearanceAssetId), or TypeId, LevelId, FamilyId (deleting the target deletes the element).
        /// </summary>
        public DocumentBuilder SetReference(Element element, string role, ElementId target)
        {
            if (role == null || !role.EndsWith("Id", StringComparison.Ordinal) || role == "Id")
            {
                throw new ArgumentException("A reference role ends with \"Id\".", nameof(role));
            }

            this.Touch(element).Refs[role] = target?.Value ?? -1L;
            return this;
        }

        /// <summary>
        /// Sets a built-in parameter the element's class carries, read-only ones included. The
        /// value must be a string, double or int matching the parameter's storage, or null.
        /// </summary>
        public T SetParameter<T>(T element, BuiltInParameter parameter, object value)
            where T : Element
        {
            var data = this.Touch(element);
            var storage = BuiltInParameters.Get(parameter).StorageType;

            if (!BuiltInParameters.Carries(data.Type, parameter) || !(value == null || (storage == StorageType.String && value is string) || (storage == StorageType.Double && value is double) || (storage == StorageType.Integer && value is int)))
            {
                throw new ArgumentException("The element does not carry " + parameter + " or the value does not fit it.", nameof(value));
            }

            data.Params[(long)parameter] = value;
            return element;
        }

        /// <summary>
        /// Delete refuses these ids (and any delete that would cascade to them).
        /// </summary>
        public DocumentBuilder SetUndeletable(params long[] ids)
        {
            foreach (var id in ids)
            {
                this.Touch(this.Document.GetElement(new ElementId(id)) ?? throw new ArgumentException("No element " + id + ".", nameof(ids))).Undeletable = true;
            }

            return this;
        }

        private T AddType<T>(string name, string familyName, CompoundStructure structure, long? id)
            where T : HostObjAttributes
        {
            var type = this.SetParameter(this.AddElement<T>(name, id), BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM, familyName);
            type.Data.Structure = structure?.Clone();
            return type;
        }

        private ElementData Touch(Element element)
        {
            var data = (element ?? throw new ArgumentNullException(nameof(element))).Data;

            if (element.Document != this.Document)
            {
                throw new ArgumentException("The element belongs to another document.", nameof(element));
            }

            this.Document.State.Modified = true;
            return data;
        }
    }

    /// <summary>
    /// Queries on the stand-in's state that the Revit API does not offer.
    /// </summary>
    public static class StandInDocuments
    {
        public static bool IsTransactionOpen(Document document) => document.IsModifiable;

        public static bool IsTransactionGroupOpen(Document document) => document.IsTransactionGroupOpen;

        /// <summary>
        /// Writes a shared parameter file in the tab-separated format Revit uses, one group, all
        /// visible. DataType is TEXT, URL, LENGTH, NUMBER, INTEGER, YESNO, ...
        /// </summary>
        public static void WriteSharedParameterFile(string path, string groupName, IEnumerable<(Guid Guid, string Name, string DataType)> parameters)
        {
            var lines = new List<string>
            {
                "# This is a Revit shared parameter file.",
                "# Do not edit manually.",
                "*META\tVERSION\tMINVERSION",
                "META\t2\t1",
                "*GROUP\tID\tNAME",
                "GROUP\t1\t" + groupName,
                "*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE",
            };

            lines.AddRange(parameters.Select(x => $"PARAM\t{x.Guid}\t{x.Name}\t{x.DataType}\t\t1\t1"));
            File.WriteAllLines(path, lines);
        }
    }
}
