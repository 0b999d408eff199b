// Stand-in for the Revit API (RevitAPI.dll): the stand-in's own document file format (XML), used
// for project and family files alike by SaveAs, OpenDocumentFile and LoadFamily.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Format:
    /// &lt;RevitDocument Title="..." IsFamilyDocument="true|false" [NextId="n"]&gt; with one
    /// &lt;Element Id="n" Class="WallType" [Name=".."] [Category="OST_Walls"] [Undeletable="true"] ...&gt;
    /// per element. Further Element attributes ending in "Id" are references to other elements
    /// (TypeId, LevelId, FamilyId, SurfaceForegroundPatternId, ...); the others are plain values
    /// (Kind, Guid, DataType, Binding, Categories, ...). Children:
    /// &lt;Parameter BuiltIn="FIRE_RATING" | Shared="id" [Value=".."]/&gt; (no Value: no value) and
    /// &lt;CompoundStructure ExteriorShellLayers InteriorShellLayers StructuralMaterialIndex&gt; with
    /// &lt;Layer Function Width MaterialId DeckEmbeddingType LayerCapFlag/&gt; children.
    /// Numbers are invariant; lengths are in feet.
    /// </summary>
    internal static class DocumentFile
    {
        private static readonly string[] Fixed = { "Id", "Class", "Name", "Category", "Undeletable" };

        /// <summary>
        /// Writes this stub's own XML layout, with every element as one Element node. Revit itself
        /// saves .rvt and .rfa files in its own binary format, so Revit cannot open these files,
        /// and this stub's Read cannot open real Revit files.
        /// </summary>
        public static void Write(string path, DocumentState state, string title, bool isFamilyDocument)
        {
            var root = new XElement(
                "RevitDocument",
                new XAttribute("Title", title),
                new XAttribute("IsFamilyDocument", isFamilyDocument),
                new XAttribute("NextId", state.NextId),
                state.Elements.Values.Select(ToXml));

            new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(path);
        }

        /// <summary>
        /// Throws InvalidDataException for anything that is not a document in this format, and the
        /// usual IO exceptions for a missing or unreadable file.
        /// </summary>
        public static DocumentState Read(string path, out string title, out bool isFamilyDocument)
        {
            try
            {
                var root = XDocument.Load(path).Root;

                if (root?.Name != "RevitDocument")
                {
                    throw new InvalidDataException("The root element is not RevitDocument.");
                }

                title = (string)root.Attribute("Title") ?? Path.GetFileNameWithoutExtension(path);
                isFamilyDocument = (bool?)root.Attribute("IsFamilyDocument") ?? false;

                var state = new DocumentState();

                foreach (var element in root.Elements("Element"))
                {
                    var data = FromXml(element);
                    state.Elements.Add(data.Id, data);
                }

                foreach (var data in state.Elements.Values)
                {
                    foreach (var parameter in data.Params.Where(x => x.Value != null).ToList())
                    {
                        data.Params[parameter.Key] = Parse(StorageOf(state, parameter.Key), (string)parameter.Value);
                    }
                }

                var maxId = state.Elements.Keys.DefaultIfEmpty(0).Max();
                state.NextId = Math.Max((long?)root.Attribute("NextId") ?? DocumentState.FirstFreeId, maxId + 1);
                return state;
            }
            catch (Exception ex) when (ex is XmlException || ex is FormatException || ex is ArgumentException || ex is KeyNotFoundException || ex is InvalidOperationException || ex is OverflowException)
            {
                throw new InvalidDataException("\"" + path + "\" is not a valid document file: " + ex.Message, ex);
            }
        }

        private static XElement ToXml(ElementData data)
        {
            var element = new XElement("Element", new XAttribute("Id", data.Id), new XAttribute("Class", data.Class), new XAttribute("Name", data.Name));

            if (data.Category != BuiltInCategory.INVALID)
            {
                element.Add(new XAttribute("Category", data.Category));
            }

            if (data.Undeletable)
            {
                element.Add(new XAttribute("Undeletable", true));
            }

            element.Add(data.Props.Select(x => new XAttribute(x.Key, x.Value)));
            element.Add(data.Refs.Select(x => new XAttribute(x.Key, x.Value)));
            element.Add(data.Params.Select(x => new XElement(
                "Parameter",
                x.Key < 0 ? new XAttribute("BuiltIn", (BuiltInParameter)x.Key) : new XAttribute("Shared", x.Key),
                x.Value == null ? null : new XAttribute("Value", x.Value))));

            if (data.Structure is CompoundStructure structure)
            {
                element.Add(new XElement(
                    "CompoundStructure",
                    new XAttribute("ExteriorShellLayers", structure.GetNumberOfShellLayers(ShellLayerType.Exterior)),
                    new XAttribute("InteriorShellLayers", structure.GetNumberOfShellLayers(ShellLayerType.Interior)),
                    new XAttribute("StructuralMaterialIndex", structure.StructuralMaterialIndex),
                    structure.GetLayers().Select(x => new XElement(
                        "Layer",
                        new XAttribute("Function", x.Function),
                        new XAttribute("Width", x.Width),
                        new XAttribute("MaterialId", x.MaterialId?.Value ?? -1),
                        new XAttribute("DeckEmbeddingType", x.DeckEmbeddingType),
                        new XAttribute("LayerCapFlag", x.LayerCapFlag)))));
            }

            return element;
        }

        private static ElementData FromXml(XElement element)
        {
            var data = new ElementData
            {
                Id = (long)Required(element, "Id"),
                Class = (string)Required(element, "Class"),
                Name = (string)element.Attribute("Name") ?? "",
                Undeletable = (bool?)element.Attribute("Undeletable") ?? false,
            };

            data.Category = element.Attribute("Category") is XAttribute category ? ParseEnum<BuiltInCategory>(category.Value) : ElementClasses.DefaultCategory(data.Type);

            foreach (var attribute in element.Attributes().Where(x => !Fixed.Contains(x.Name.LocalName)))
            {
                if (attribute.Name.LocalName.EndsWith("Id", StringComparison.Ordinal))
                {
                    data.Refs[attribute.Name.LocalName] = (long)attribute;
                }
                else
                {
                    data.Props[attribute.Name.LocalName] = attribute.Value;
                }
            }

            foreach (var parameter in element.Elements("Parameter"))
            {
                var id = parameter.Attribute("BuiltIn") is XAttribute builtIn ? (long)ParseEnum<BuiltInParameter>(builtIn.Value) : (long)Required(parameter, "Shared");
                data.Params[id] = (string)parameter.Attribute("Value");
            }

            if (element.Element("CompoundStructure") is XElement structure)
            {
                data.Structure = new CompoundStructure();
                data.Structure.Restore(
                    structure.Elements("Layer").Select(x => new CompoundStructureLayer
                    {
                        Function = ParseEnum<MaterialFunctionAssignment>((string)x.Attribute("Function") ?? "None"),
                        Width = (double?)x.Attribute("Width") ?? 0d,
                        MaterialId = new ElementId((long?)x.Attribute("MaterialId") ?? -1L),
                        DeckEmbeddingType = ParseEnum<StructDeckEmbeddingType>((string)x.Attribute("DeckEmbeddingType") ?? "Invalid"),
                        LayerCapFlag = (bool?)x.Attribute("LayerCapFlag") ?? false,
                    }),
                    (int?)structure.Attribute("ExteriorShellLayers") ?? 0,
                    (int?)structure.Attribute("InteriorShellLayers") ?? 0,
                    (int?)structure.Attribute("StructuralMaterialIndex") ?? -1);
            }

            return data;
        }

        private static StorageType StorageOf(DocumentState state, long parameterId)
        {
            return parameterId < 0
                ? BuiltInParameters.Get((BuiltInParameter)parameterId).StorageType
                : SharedParameterElement.StorageOf(state.Elements[parameterId].Props["DataType"]);
        }

        private static object Parse(StorageType storageType, string value)
        {
            switch (storageType)
            {
                case StorageType.Double:
                    return XmlConvert.ToDouble(value);

                case StorageType.Integer:
                    return XmlConvert.ToInt32(value);

                default:
                    return value;
            }
        }

        private static T ParseEnum<T>(string value) => (T)Enum.Parse(typeof(T), value);

        private static XAttribute Required(XElement element, string name)
        {
            return element.Attribute(name) ?? throw new InvalidDataException("An " + element.Name + " has no " + name + " attribute.");
        }
    }
}
