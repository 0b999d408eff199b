// Stand-in for the Revit API (RevitAPI.dll): shared parameter files (DefinitionFile, groups and
// definitions), read from the plain tab-separated format the add-in's ParameterService writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The content of a shared parameter file, read in full when opened. Disposing it does not
    /// affect bindings already made.
    /// </summary>
    public class DefinitionFile : IDisposable
    {
        internal DefinitionFile()
        {
            this.Groups = new DefinitionGroups();
        }

        public DefinitionGroups Groups { get; }

        public void Dispose()
        {
        }

        /// <summary>
        /// '#' lines are comments, '*' lines are headers naming the columns of the rows of that
        /// kind, and META, GROUP and PARAM rows follow their header. Throws InvalidOperationException
        /// on anything else.
        /// </summary>
        internal static DefinitionFile Read(string filename)
        {
            var file = new DefinitionFile();
            var headers = new Dictionary<string, string[]>();
            var groups = new Dictionary<string, DefinitionGroup>();
            var lineNumber = 0;

            foreach (var line in File.ReadAllLines(filename))
            {
                lineNumber++;

                if (line.Trim().Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }

                var cells = line.Split('\t');

                if (cells[0].StartsWith("*", StringComparison.Ordinal))
                {
                    headers[cells[0].Substring(1)] = cells;
                    continue;
                }

                if (!headers.TryGetValue(cells[0], out var header) || cells.Length > header.Length)
                {
                    throw Malformed(filename, lineNumber, "row without a matching header");
                }

                string Cell(string column, bool required = true)
                {
                    var index = Array.IndexOf(header, column);
                    var value = index > 0 && index < cells.Length ? cells[index] : null;
                    return string.IsNullOrEmpty(value) && required ? throw Malformed(filename, lineNumber, "no " + column) : value;
                }

                switch (cells[0])
                {
                    case "META":
                        break;

                    case "GROUP":
                        var group = new DefinitionGroup(Cell("NAME"));
                        groups[Cell("ID")] = group;
                        file.Groups.Add(group);
                        break;

                    case "PARAM":
                        if (!Guid.TryParse(Cell("GUID"), out var guid) || !groups.TryGetValue(Cell("GROUP"), out var owner))
                        {
                            throw Malformed(filename, lineNumber, "bad GUID or unknown GROUP");
                        }

                        var dataType = Cell("DATATYPE");
                        SharedParameterElement.StorageOf(dataType);
                        owner.Definitions.Add(new ExternalDefinition(guid, Cell("NAME"), dataType, Cell("VISIBLE", false) != "0"));
                        break;

                    default:
                        throw Malformed(filename, lineNumber, "unknown row kind " + cells[0]);
                }
            }

            return file;
        }

        private static Exception Malformed(string filename, int lineNumber, string problem)
        {
            return new InvalidOperationException($"Malformed shared parameter file \"{filename}\", line {lineNumber}: {problem}.");
        }
    }

    /// <summary>
    /// The groups of a file (DefinitionGroups) or the definitions of a group (Definitions), in file
    /// order. Not a Revit API type.
    /// </summary>
    public abstract class DefinitionCollection<T> : IEnumerable<T>
        where T : class
    {
        private readonly List<T> items = new List<T>();
        private readonly Func<T, string> nameOf;

        internal DefinitionCollection(Func<T, string> nameOf)
        {
            this.nameOf = nameOf;
        }

        /// <summary>
        /// Null when no item has this name (matched ordinally).
        /// </summary>
        public T this[string name] => this.items.FirstOrDefault(x => this.nameOf(x) == name);

        public IEnumerator<T> GetEnumerator() => this.items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        internal void Add(T item) => this.items.Add(item);
    }

    public class DefinitionGroups : DefinitionCollection<DefinitionGroup>
    {
        internal DefinitionGroups()
            : base(x => x.Name)
        {
        }
    }

    public class DefinitionGroup : IDisposable
    {
        internal DefinitionGroup(string name)
        {
            this.Name = name;
            this.Definitions = new Definitions();
        }

        public string Name { get; }

        public Definitions Definitions { get; }

        public void Dispose()
        {
        }
    }

    public class Definitions : DefinitionCollection<Definition>
    {
        internal Definitions()
            : base(x => x.Name)
        {
        }
    }
}
