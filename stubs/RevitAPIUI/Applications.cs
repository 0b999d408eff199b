// Stand-in for the Revit API (RevitAPIUI.dll): the UI applications, command data and add-in
// interfaces the add-in's App and commands use. Constructors are public so a host can build a session.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1,
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application)
        {
            this.Application = application ?? throw new ArgumentNullException(nameof(application));
        }

        public UIApplication Application { get; }
    }

    /// <summary>
    /// The session seen by commands. ActiveUIDocument is null until a document is activated;
    /// MainWindowHandle is IntPtr.Zero (there is no window).
    /// </summary>
    public class UIApplication
    {
        public UIApplication(Application application)
        {
            this.Application = application ?? throw new ArgumentNullException(nameof(application));
        }

        public Application Application { get; }

        public UIDocument ActiveUIDocument { get; private set; }

        public IntPtr MainWindowHandle => IntPtr.Zero;

        /// <summary>
        /// Activates the document open at that path, or opens it from disk first.
        /// </summary>
        public UIDocument OpenAndActivateDocument(string fileName)
        {
            var path = Path.GetFullPath(fileName ?? throw new ArgumentNullException(nameof(fileName)));
            var document = this.Application.FindOpenDocument(path) ?? this.Application.OpenDocumentFile(path);
            return this.Activate(document);
        }

        internal UIDocument Activate(Document document)
        {
            if (!(document ?? throw new ArgumentNullException(nameof(document))).IsValidObject)
            {
                throw new ArgumentException("The document is closed.", nameof(document));
            }

            if (this.ActiveUIDocument != null)
            {
                this.ActiveUIDocument.Document.IsActive = false;
            }

            document.IsActive = true;
            return this.ActiveUIDocument = new UIDocument(document);
        }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            this.Document = document ?? throw new ArgumentNullException(nameof(document));
        }

        public Document Document { get; }
    }

    /// <summary>
    /// What an external application gets at start-up and shutdown; records the ribbon panels it
    /// creates.
    /// </summary>
    public class UIControlledApplication
    {
        private readonly List<RibbonPanel> panels = new List<RibbonPanel>();

        public UIControlledApplication(ControlledApplication controlledApplication)
        {
            this.ControlledApplication = controlledApplication ?? throw new ArgumentNullException(nameof(controlledApplication));
        }

        public ControlledApplication ControlledApplication { get; }

        /// <summary>
        /// Throws ArgumentException when a panel of that name already exists.
        /// </summary>
        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            if (string.IsNullOrEmpty(panelName) || this.panels.Exists(x => x.Name == panelName))
            {
                throw new ArgumentException("The panel name is empty or already used.", nameof(panelName));
            }

            var panel = new RibbonPanel(panelName);
            this.panels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels() => new List<RibbonPanel>(this.panels);
    }
}

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>Placeholder: the add-in imports this namespace and uses nothing from it.</summary>
    public enum ObjectType
    {
        Element,
    }
}

namespace Autodesk.Revit.UI.Events
{
    /// <summary>Placeholder: the add-in imports this namespace and uses nothing from it.</summary>
    public class RibbonItemEventArgs : EventArgs
    {
    }
}
