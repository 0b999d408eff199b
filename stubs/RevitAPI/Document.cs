// Stand-in for the Revit API (RevitAPI.dll): Document, written from the add-in's callers. It owns
// the element table that every handle reads, the open transaction and transaction groups.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A project or family document of a session. Changes need an open transaction; there is no
    /// thread affinity.
    /// </summary>
    public class Document
    {
        private static long lastSerial;

        private readonly List<TransactionGroup> groups = new List<TransactionGroup>();
        private readonly string title;
        private DocumentState state;
        private Transaction transaction;
        private bool closed;

        internal Document(Autodesk.Revit.ApplicationServices.Application application, DocumentState state, string title, bool isFamilyDocument, string pathName)
        {
            this.Application = application;
            this.state = state;
            this.title = title ?? "";
            this.IsFamilyDocument = isFamilyDocument;
            this.PathName = pathName ?? "";
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; }

        public BindingMap ParameterBindings => new BindingMap(this);

        public bool IsFamilyDocument { get; }

        /// <summary>
        /// The full path the document was opened from or last saved to; "" if never saved.
        /// </summary>
        public string PathName { get; private set; }

        public string Title => this.PathName.Length == 0 ? this.title : Path.GetFileNameWithoutExtension(this.PathName);

        public bool IsModified => this.State.Modified;

        /// <summary>
        /// True while a transaction is open.
        /// </summary>
        public bool IsModifiable => this.transaction != null;

        public bool IsValidObject => !this.closed;

        internal bool IsActive { get; set; }

        internal bool IsTransactionGroupOpen => this.groups.Count > 0;

        internal DocumentState State => this.closed ? throw new InvalidObjectException("The document is closed.") : this.state;

        /// <summary>
        /// A new handle of the element's most derived class, or null for unknown, deleted or invalid ids.
        /// </summary>
        public Element GetElement(ElementId id)
        {
            var data = id == null ? null : this.FindData(id.Value);
            return data == null ? null : Element.Wrap(this, data);
        }

        /// <summary>
        /// Deletes the element and what it owns: instances of a deleted type, types of a deleted
        /// family, elements on a deleted level. Other references to deleted elements become
        /// InvalidElementId. Throws ArgumentException for an unknown id or when any of them is
        /// undeletable. Needs an open transaction.
        /// </summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            this.RequireTransaction();

            if (elementId == null || !this.state.Elements.ContainsKey(elementId.Value))
            {
                throw new ArgumentException("Element " + elementId + " does not exist.", nameof(elementId));
            }

            var doomed = new HashSet<long> { elementId.Value };
            var grown = true;

            while (grown)
            {
                var owned = this.state.Elements.Values
                    .Where(x => !doomed.Contains(x.Id) && ElementData.OwningRefs.Any(r => doomed.Contains(x.Ref(r))))
                    .ToList();
                owned.ForEach(x => doomed.Add(x.Id));
                grown = owned.Count > 0;
            }

            var blocker = doomed.FirstOrDefault(x => this.state.Elements[x].Undeletable);

            if (blocker != 0)
            {
                throw new ArgumentException("Element " + blocker + " cannot be deleted.", nameof(elementId));
            }

            foreach (var id in doomed)
            {
                this.state.Elements.Remove(id);
            }

            foreach (var data in this.state.Elements.Values)
            {
                foreach (var reference in data.Refs.Where(x => doomed.Contains(x.Value)).ToList())
                {
                    data.Refs[reference.Key] = -1;
                }

                foreach (var parameter in data.Params.Keys.Where(doomed.Contains).ToList())
                {
                    data.Params.Remove(parameter);
                }

                data.Structure?.ForgetMaterials(doomed);
            }

            return doomed.OrderBy(x => x).Select(x => new ElementId(x)).ToList();
        }

        /// <summary>
        /// Reads a family file, adds a Family named after the file and brings in the file's
        /// materials with the elements they reference, under new ids. A material (or referenced
        /// element) whose class and name already exist in the document is not copied; the
        /// document's own is used. False, with family null, when the file cannot be read as a
        /// family or a family of that name is already loaded. Needs an open transaction.
        /// </summary>
        public bool LoadFamily(string filename, out Family family)
        {
            this.RequireTransaction();
            family = null;

            DocumentState source;
            bool isFamilyDocument;

            try
            {
                source = DocumentFile.Read(filename, out _, out isFamilyDocument);
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }

            var name = Path.GetFileNameWithoutExtension(filename);

            if (!isFamilyDocument || this.state.Elements.Values.Any(x => x.Class == nameof(Family) && x.Name == name))
            {
                return false;
            }

            var familyData = this.AddElement(new ElementData { Class = nameof(Family), Name = name });
            var imported = new Dictionary<long, long>();

            foreach (var material in source.Elements.Values.Where(x => typeof(Material).IsAssignableFrom(x.Type)).ToList())
            {
                this.Import(source, material, imported);
            }

            family = (Family)Element.Wrap(this, familyData);
            return true;
        }

        /// <summary>
        /// Writes the document to the file and moves it there: PathName becomes filepath. Throws
        /// when the file exists and OverwriteExistingFile is false, when another open document has
        /// that path, or while a transaction or group is open. Compact is ignored.
        /// </summary>
        public void SaveAs(string filepath, SaveAsOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            var path = Path.GetFullPath(filepath ?? throw new ArgumentNullException(nameof(filepath)));
            var other = this.Application.FindOpenDocument(path);

            if (other != null && other != this)
            {
                throw new InvalidOperationException("Another open document has the path \"" + path + "\".");
            }

            if (File.Exists(path) && !options.OverwriteExistingFile)
            {
                throw new InvalidOperationException("The file \"" + path + "\" already exists.");
            }

            this.Write(path);
            this.PathName = path;
        }

        public void SaveAs(string filepath) => this.SaveAs(filepath, new SaveAsOptions());

        /// <summary>
        /// Writes the document back to PathName.
        /// </summary>
        public void Save()
        {
            if (this.PathName.Length == 0)
            {
                throw new InvalidOperationException("The document has never been saved; use SaveAs.");
            }

            this.Write(this.PathName);
        }

        /// <summary>
        /// Removes the document from the session; it and its elements become invalid. Throws for the
        /// active document or while a transaction or group is open.
        /// </summary>
        public bool Close(bool saveModified)
        {
            if (this.IsActive)
            {
                throw new InvalidOperationException("The active document cannot be closed.");
            }

            this.RequireIdle("close");

            if (saveModified && this.IsModified)
            {
                this.Save();
            }

            this.closed = true;
            this.Application.RemoveDocument(this);
            return true;
        }

        internal ElementData Find(long id, long serial) => this.FindData(id) is ElementData data && data.Serial == serial ? data : null;

        internal ElementData FindData(long id) => !this.closed && this.state.Elements.TryGetValue(id, out var data) ? data : null;

        internal void RequireTransaction()
        {
            if (this.State != null && this.transaction == null)
            {
                throw new ModificationOutsideTransactionException();
            }
        }

        /// <summary>
        /// Adds a new row under its chosen id (or the next free one), with its class's default
        /// category and the bound shared parameters that apply to it. Does not check for a transaction.
        /// </summary>
        internal ElementData AddElement(ElementData data, long? id = null)
        {
            var state = this.State;
            var newId = id ?? state.NextId;

            if (newId <= 0 || state.Elements.ContainsKey(newId))
            {
                throw new ArgumentException("Element id " + newId + " is not free.", nameof(id));
            }

            data.Id = newId;
            data.Serial = Interlocked.Increment(ref lastSerial);

            if (data.Category == BuiltInCategory.INVALID)
            {
                data.Category = ElementClasses.DefaultCategory(data.Type);
            }

            foreach (var parameter in state.Elements.Values.Where(x => BindingMap.Applies(x, data)))
            {
                if (!data.Params.ContainsKey(parameter.Id))
                {
                    data.Params.Add(parameter.Id, null);
                }
            }

            state.Elements.Add(newId, data);
            state.NextId = Math.Max(state.NextId, newId + 1);
            state.Modified = true;
            return data;
        }

        internal ElementData DuplicateElement(ElementData source, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A type name is required.", nameof(name));
            }

            if (this.state.Elements.Values.Any(x => x.Class == source.Class && x.Name == name))
            {
                throw new ArgumentException("A " + source.Class + " named \"" + name + "\" already exists.", nameof(name));
            }

            var copy = source.Clone();
            copy.Name = name;
            copy.Undeletable = false;
            return this.AddElement(copy);
        }

        internal DocumentState BeginTransaction(Transaction transaction)
        {
            this.RequireOpen();

            if (this.transaction != null)
            {
                throw new InvalidOperationException("Another transaction is already open in this document.");
            }

            this.transaction = transaction;
            return this.state.Clone();
        }

        internal void EndTransaction(DocumentState restore)
        {
            this.transaction = null;

            if (restore != null)
            {
                this.state = restore;
            }
            else
            {
                this.state.Modified = true;
            }
        }

        internal DocumentState BeginGroup(TransactionGroup group)
        {
            this.RequireOpen();

            if (this.transaction != null)
            {
                throw new InvalidOperationException("A transaction group cannot start inside a transaction.");
            }

            this.groups.Add(group);
            return this.state.Clone();
        }

        internal void EndGroup(TransactionGroup group, DocumentState restore)
        {
            if (this.transaction != null || this.groups.LastOrDefault() != group)
            {
                throw new InvalidOperationException("A transaction or inner transaction group is still open.");
            }

            this.groups.Remove(group);

            if (restore != null)
            {
                this.state = restore;
            }
        }

        internal void Write(string path)
        {
            this.RequireIdle("save");
            DocumentFile.Write(path, this.state, Path.GetFileNameWithoutExtension(path), this.IsFamilyDocument);
            this.state.Modified = false;
        }

        private void RequireOpen()
        {
            _ = this.State;
        }

        private void RequireIdle(string action)
        {
            this.RequireOpen();

            if (this.transaction != null || this.groups.Count > 0)
            {
                throw new InvalidOperationException("The document cannot " + action + " while a transaction or transaction group is open.");
            }
        }

        private long Import(DocumentState source, ElementData element, Dictionary<long, long> imported)
        {
            if (imported.TryGetValue(element.Id, out var id))
            {
                return id;
            }

            var existing = this.state.Elements.Values.FirstOrDefault(x => x.Class == element.Class && x.Name == element.Name);

            if (existing != null)
            {
                return imported[element.Id] = existing.Id;
            }

            var copy = element.Clone();
            copy.Undeletable = false;
            copy.Structure = null;
            copy.Params = copy.Params.Where(x => x.Key < 0).ToDictionary(x => x.Key, x => x.Value);
            copy = this.AddElement(copy);
            imported[element.Id] = copy.Id;

            foreach (var reference in copy.Refs.ToList())
            {
                copy.Refs[reference.Key] = source.Elements.TryGetValue(reference.Value, out var target) ? this.Import(source, target, imported) : -1L;
            }

            return copy.Id;
        }
    }

    public class SaveAsOptions
    {
        public bool Compact { get; set; }

        public bool OverwriteExistingFile { get; set; }
    }
}
