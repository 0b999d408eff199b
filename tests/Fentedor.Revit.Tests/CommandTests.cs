/*
 * Exercises what Revit queries on the command classes before running them: whether each command is
 * available for the active document, and what the ribbon button built for a command records.
 * Availability is checked with no document, then with a project document, then with a family
 * document.
 */
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.StandIn;
using Autodesk.Revit.StandIn.UI;
using Autodesk.Revit.UI;
using Fentedor.Revit.UI;
using Fentedor.Revit.UI.Commands;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// What Revit asks of the command classes before running them: their availability and the
    /// ribbon buttons App adds for them.
    /// </summary>
    public class CommandTests
    {
        [Fact]
        public void FamilyToolsNeedAFamilyDocumentAndTheOthersAnyActiveDocument()
        {
            // The order of this array fixes the order of the booleans in each expected array.
            var commands = new IExternalCommandAvailability[] { new PurgeCommand(), new ExportMaterialsCommand(), new SystemSelectorCommand(), new WallHeightCheckCommand() };
            var application = new UIApplication(new Application());
            bool[] Availability() => commands.Select(x => x.IsCommandAvailable(application, new CategorySet())).ToArray();

            // With no document activated, none of the commands is available.
            Assert.Equal(new[] { false, false, false, false }, Availability());

            UISession.ActivateDocument(application, new DocumentBuilder(application.Application).Document);
            // A project document enables only the last two commands.
            Assert.Equal(new[] { false, false, true, true }, Availability());

            UISession.ActivateDocument(application, new DocumentBuilder(application.Application, "Family1", isFamilyDocument: true).Document);
            // A family document enables all four commands.
            Assert.Equal(new[] { true, true, true, true }, Availability());
        }

        [Fact]
        public void AddButtonNamesTheCommandItsAssemblyAndItsAvailabilityClass()
        {
            var panel = new UIControlledApplication(new ControlledApplication("journal.txt")).CreateRibbonPanel("Fentedor");

            var button = panel.AddButton<WallHeightCheckCommand>("Height Check", "Checks wall heights", "https://help.example/height-check");
            var plain = panel.AddButton<PlainCommand>("Plain", "Has no availability class");

            // ClassName is the command's full type name, and AssemblyName is the location of the
            // assembly that holds App.
            Assert.Equal("Fentedor.Revit.UI.Commands.WallHeightCheckCommand", button.ClassName);
            Assert.Equal(typeof(App).Assembly.Location, button.AssemblyName);
            // When the command type itself implements the availability interface, its own class
            // name is used as the availability class.
            Assert.Equal(button.ClassName, button.AvailabilityClassName);
            Assert.Equal("Checks wall heights", button.ToolTip);
            Assert.Equal("https://help.example/height-check", button.GetContextualHelp().HelpPath);
            // A command that lacks the availability interface and has no help path gets neither an
            // availability class nor contextual help.
            Assert.Null(plain.AvailabilityClassName);
            Assert.Null(plain.GetContextualHelp());
        }

        private class PlainCommand : IExternalCommand
        {
            public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) => Result.Succeeded;
        }
    }
}
