// Stand-in for Revit's add-in loading: reads a .addin manifest, loads the add-in assembly, starts its
// external applications with the Revit API stand-in's UIControlledApplication, prints the ribbon they
// built, optionally runs one external command on a document file, and shuts the applications down.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.UI;

namespace RevitHost
{
    /// <summary>
    /// One &lt;AddIn&gt; of the manifest.
    /// </summary>
    internal sealed class AddInEntry
    {
        public string Type { get; set; }

        public string AssemblyPath { get; set; }

        public string FullClassName { get; set; }

        public string AddInId { get; set; }

        public string Name { get; set; }

        public string VendorId { get; set; }

        public string AvailabilityClassName { get; set; }
    }

    internal static class Program
    {
        private const string Usage =
            "Usage: mono RevitHost.exe <manifest.addin> [--command <FullClassName|Name> [--document <file>] [--save-as <path>]]\n" +
            "  Starts the manifest's applications and prints their ribbon; with --command, opens the document\n" +
            "  (the stand-in's XML format), checks availability, runs the command, saves the active document\n" +
            "  back if modified (or to --save-as), then shuts the applications down.\n" +
            "  Exit code: 0 all succeeded, 1 something failed or was unavailable, 2 bad arguments or manifest.";

        private static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            string manifestPath = null;

            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--command" || args[i] == "--document" || args[i] == "--save-as")
                {
                    if (i + 1 >= args.Length || options.ContainsKey(args[i]))
                    {
                        return Fail(Usage);
                    }

                    options[args[i]] = args[++i];
                }
                else if (manifestPath == null && !args[i].StartsWith("--", StringComparison.Ordinal))
                {
                    manifestPath = args[i];
                }
                else
                {
                    return Fail(Usage);
                }
            }

            options.TryGetValue("--command", out var command);

            if (manifestPath == null || (command == null && options.Count > 0))
            {
                return Fail(Usage);
            }

            List<AddInEntry> addIns;

            try
            {
                addIns = ReadManifest(manifestPath);
            }
            catch (Exception ex)
            {
                return Fail("Cannot read manifest \"" + manifestPath + "\": " + ex.Message);
            }

            var controlledApplication = new UIControlledApplication(new ControlledApplication(Path.Combine(Path.GetTempPath(), "RevitHost.journal.txt")));
            var uiApplication = new UIApplication(new Application());
            var started = new List<KeyValuePair<string, IExternalApplication>>();
            var succeeded = true;

            foreach (var addIn in addIns.Where(x => x.Type == "Application"))
            {
                try
                {
                    var application = (IExternalApplication)Create(addIn.AssemblyPath, addIn.FullClassName);
                    var result = application.OnStartup(controlledApplication);
                    Console.WriteLine("OnStartup " + addIn.FullClassName + ": " + result);
                    succeeded &= result == Result.Succeeded;
                    started.Add(new KeyValuePair<string, IExternalApplication>(addIn.FullClassName, application));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("OnStartup " + addIn.FullClassName + " failed: " + Unwrap(ex));
                    succeeded = false;
                }
            }

            PrintRibbon(controlledApplication);

            if (command != null)
            {
                options.TryGetValue("--document", out var documentPath);
                options.TryGetValue("--save-as", out var saveAsPath);
                succeeded &= RunCommand(command, documentPath, saveAsPath, addIns, controlledApplication, uiApplication);
            }

            foreach (var application in started)
            {
                try
                {
                    var result = application.Value.OnShutdown(controlledApplication);
                    Console.WriteLine("OnShutdown " + application.Key + ": " + result);
                    succeeded &= result == Result.Succeeded;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("OnShutdown " + application.Key + " failed: " + Unwrap(ex));
                    succeeded = false;
                }
            }

            return succeeded ? 0 : 1;
        }

        /// <summary>
        /// Reads &lt;RevitAddIns&gt;&lt;AddIn Type="Application|Command"&gt; entries; assembly paths are
        /// relative to the manifest's folder.
        /// </summary>
        private static List<AddInEntry> ReadManifest(string manifestPath)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(manifestPath));
            var root = XDocument.Load(manifestPath).Root;

            if (root?.Name != "RevitAddIns")
            {
                throw new InvalidDataException("The root element is not RevitAddIns.");
            }

            string Required(XElement element, string name) => (string)element.Element(name) ?? throw new InvalidDataException("An AddIn has no " + name + ".");

            // A missing AddInId, ClientId or VendorId is accepted here, unlike Revit, which
            // reports an AddIn without an AddInId or VendorId as a manifest error and does not
            // load it.
            var addIns = root.Elements("AddIn").Select(x => new AddInEntry
            {
                Type = (string)x.Attribute("Type") is string type && (type == "Application" || type == "Command") ? type : throw new InvalidDataException("An AddIn's Type is not Application or Command."),
                AssemblyPath = Path.Combine(folder, Required(x, "Assembly").Trim().Replace('\\', Path.DirectorySeparatorChar)),
                FullClassName = Required(x, "FullClassName").Trim(),
                AddInId = (string)x.Element("AddInId") ?? (string)x.Element("ClientId"),
                Name = (string)x.Element("Name") ?? (string)x.Element("Text"),
                VendorId = (string)x.Element("VendorId"),
                AvailabilityClassName = ((string)x.Element("AvailabilityClassName"))?.Trim(),
            }).ToList();

            foreach (var addIn in addIns)
            {
                Console.WriteLine($"AddIn {addIn.Type} {addIn.FullClassName} (Name: {addIn.Name}, AddInId: {addIn.AddInId}, VendorId: {addIn.VendorId}) from {addIn.AssemblyPath}");
            }

            return addIns;
        }

        private static void PrintRibbon(UIControlledApplication application)
        {
            Console.WriteLine("Ribbon:");

            foreach (var panel in application.GetRibbonPanels())
            {
                Console.WriteLine($"  Panel \"{panel.Name}\" (Title \"{panel.Title}\")");

                foreach (var item in panel.GetItems())
                {
                    Console.WriteLine($"    {item.GetType().Name} {item.Name}");
                    Console.WriteLine($"      Text: {item.ItemText?.Replace(Environment.NewLine, "\\n")}");
                    Console.WriteLine($"      ToolTip: {item.ToolTip}");

                    if (item is PushButton button)
                    {
                        Console.WriteLine($"      Class: {button.ClassName}");
                        Console.WriteLine($"      Assembly: {button.AssemblyName}");
                        Console.WriteLine($"      Availability: {button.AvailabilityClassName}");
                        Console.WriteLine($"      Images: Image {IsSet(button.Image)}, LargeImage {IsSet(button.LargeImage)}, ToolTipImage {IsSet(button.ToolTipImage)}");
                    }

                    if (item.GetContextualHelp() is ContextualHelp help)
                    {
                        Console.WriteLine($"      Help: {help.HelpType} {help.HelpPath}");
                    }
                }
            }
        }

        /// <summary>
        /// Finds the command in the manifest (by class or name) or on the ribbon (by class or button
        /// name), opens and activates the document, checks availability, runs it and saves.
        /// </summary>
        private static bool RunCommand(string command, string documentPath, string saveAsPath, List<AddInEntry> addIns, UIControlledApplication controlledApplication, UIApplication uiApplication)
        {
            var entry = addIns.FirstOrDefault(x => x.Type == "Command" && (x.FullClassName == command || x.Name == command))
                ?? controlledApplication.GetRibbonPanels().SelectMany(x => x.GetItems()).OfType<PushButton>()
                    .Where(x => x.ClassName == command || x.Name == command)
                    .Select(x => new AddInEntry { AssemblyPath = x.AssemblyName, FullClassName = x.ClassName, AvailabilityClassName = x.AvailabilityClassName })
                    .FirstOrDefault();

            if (entry == null)
            {
                Console.WriteLine("Command " + command + " is neither in the manifest nor on the ribbon.");
                return false;
            }

            var result = Result.Failed;
            var message = "";

            try
            {
                if (documentPath != null)
                {
                    var opened = uiApplication.OpenAndActivateDocument(documentPath).Document;
                    Console.WriteLine($"Document \"{opened.Title}\" ({(opened.IsFamilyDocument ? "family" : "project")}) {opened.PathName}");
                }

                if (!string.IsNullOrEmpty(entry.AvailabilityClassName)
                    && !((IExternalCommandAvailability)Create(entry.AssemblyPath, entry.AvailabilityClassName)).IsCommandAvailable(uiApplication, new CategorySet()))
                {
                    Console.WriteLine("Command " + entry.FullClassName + " is not available.");
                    return false;
                }

                var externalCommand = (IExternalCommand)Create(entry.AssemblyPath, entry.FullClassName);
                var mode = externalCommand.GetType().GetCustomAttribute<TransactionAttribute>()?.Mode;

                if (mode == null)
                {
                    Console.WriteLine("Command " + entry.FullClassName + " has no Transaction attribute; not run.");
                    return false;
                }

                Console.WriteLine($"Executing {entry.FullClassName} (TransactionMode {mode})");
                result = externalCommand.Execute(new ExternalCommandData(uiApplication), ref message, new ElementSet());
            }
            catch (Exception ex)
            {
                message = Unwrap(ex).ToString();
            }

            Console.WriteLine("Result: " + result + (string.IsNullOrEmpty(message) ? "" : ", message: " + message));
            var document = uiApplication.ActiveUIDocument?.Document;

            if (document == null)
            {
                return result == Result.Succeeded;
            }

            // Revit discards the command's changes to the document when a transaction is left
            // open; this host only skips saving the document and counts the run as failed.
            if (StandInDocuments.IsTransactionOpen(document) || StandInDocuments.IsTransactionGroupOpen(document))
            {
                Console.WriteLine("The command left a transaction or transaction group open; the document is not saved.");
                return false;
            }

            // Revit never saves a document on its own after a command; this host writes the active
            // document to --save-as when that is given, or back to its own path when it was
            // modified and has one.
            if (saveAsPath != null)
            {
                document.SaveAs(saveAsPath, new SaveAsOptions { OverwriteExistingFile = true });
                Console.WriteLine("Saved as " + document.PathName);
            }
            else if (document.IsModified && document.PathName.Length > 0)
            {
                document.Save();
                Console.WriteLine("Saved " + document.PathName);
            }

            return result == Result.Succeeded;
        }

        /// <summary>
        /// Loads the assembly from its path and creates the class; non-public classes are allowed.
        /// </summary>
        private static object Create(string assemblyPath, string className)
        {
            var type = Assembly.LoadFrom(assemblyPath).GetType(className, throwOnError: true);
            return Activator.CreateInstance(type, nonPublic: true);
        }

        private static Exception Unwrap(Exception ex) => ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;

        private static string IsSet(object image) => image != null ? "set" : "not set";

        private static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 2;
        }
    }
}
