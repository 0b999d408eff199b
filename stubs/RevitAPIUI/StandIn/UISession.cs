// Stand-in for the Revit API (RevitAPIUI.dll): host and test API that the Revit API does not offer.
// The add-in never imports this namespace.
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Revit.StandIn.UI
{
    public static class UISession
    {
        /// <summary>
        /// Makes an open document (for example one built with DocumentBuilder) the active one.
        /// </summary>
        public static UIDocument ActivateDocument(UIApplication application, Document document) => application.Activate(document);
    }
}
