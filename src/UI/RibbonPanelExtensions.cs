/*
 * Adds a push button for an external command type to a ribbon panel, using the command type for
 * the button's identity.
 */
using Fentedor.Revit.Extensions;
using Autodesk.Revit.UI;

namespace Fentedor.Revit.UI
{
    internal static class RibbonPanelExtensions
    {
        public static PushButton AddButton<TCommand>(this RibbonPanel panel, string text, string toolTip, string contextualHelpUrl = null)
            where TCommand : IExternalCommand
        {
            var commandType = typeof(TCommand);

            // The full type name serves as both the internal button name and the class Revit
            // instantiates, and the command is loaded from the type's own assembly.
            var buttonData = new PushButtonData(
                commandType.FullName,
                text,
                commandType.Assembly.Location,
                commandType.FullName);

            // Contextual help is attached only when a non-blank URL is given.
            if (!contextualHelpUrl.IsNullOrWhiteSpace())
            {
                buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, contextualHelpUrl));
            }

            var pushButton = (PushButton)panel.AddItem(buttonData);
            pushButton.ToolTip = toolTip;

            // An availability class is set only for commands that implement the availability
            // interface.
            if (typeof(IExternalCommandAvailability).IsAssignableFrom(commandType))
            {
                pushButton.AvailabilityClassName = commandType.FullName;
            }

            return pushButton;
        }
    }
}
