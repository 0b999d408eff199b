// Stand-in for the Revit API (RevitAPI.dll): the session-level applications the add-in's callers
// reach (ParameterService, App's start-up log), plus opening documents for hosts and tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>
    /// One per session: holds the shared parameter file name (not undone by transactions) and the
    /// open documents.
    /// </summary>
    public class Application
    {
        private readonly List<Document> documents = new List<Document>();

        public Application()
        {
            this.Create = new Autodesk.Revit.Creation.Application();
        }

        public Autodesk.Revit.Creation.Application Create { get; }

        /// <summary>
        /// Any string, including null or ""; the file is only read by OpenSharedParameterFile.
        /// </summary>
        public string SharedParametersFilename { get; set; } = "";

        /// <summary>
        /// Reads the whole file named by SharedParametersFilename; null when the name is empty or
        /// the file is missing. Throws InvalidOperationException for a malformed file.
        /// </summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            var filename = this.SharedParametersFilename;
            return string.IsNullOrEmpty(filename) || !File.Exists(filename) ? null : DefinitionFile.Read(filename);
        }

        /// <summary>
        /// Opens a document file of the stand-in's format. Throws when that path is already open.
        /// </summary>
        public Document OpenDocumentFile(string filePath)
        {
            var path = Path.GetFullPath(filePath ?? throw new ArgumentNullException(nameof(filePath)));

            if (this.FindOpenDocument(path) != null)
            {
                throw new InvalidOperationException("The document \"" + path + "\" is already open.");
            }

            var state = DocumentFile.Read(path, out var title, out var isFamilyDocument);
            var document = new Document(this, state, title, isFamilyDocument, path);
            this.documents.Add(document);
            return document;
        }

        internal Document NewDocument(string title, bool isFamilyDocument)
        {
            var document = new Document(this, new DocumentState(), title, isFamilyDocument, "");
            this.documents.Add(document);
            return document;
        }

        internal Document FindOpenDocument(string fullPath) => this.documents.FirstOrDefault(x => x.PathName == fullPath);

        internal void RemoveDocument(Document document) => this.documents.Remove(document);
    }

    public class ControlledApplication
    {
        public ControlledApplication(string recordingJournalFilename)
        {
            this.RecordingJournalFilename = recordingJournalFilename;
        }

        public string RecordingJournalFilename { get; }
    }
}

namespace Autodesk.Revit.Creation
{
    public class Application
    {
        internal Application()
        {
        }

        /// <summary>
        /// A binding that holds this very set.
        /// </summary>
        public TypeBinding NewTypeBinding(CategorySet categorySet) => new TypeBinding(categorySet);
    }
}
