/*
 * Runs the wall height check against the active document. It wraps the document in a DocumentProxy
 * from the injected factory, builds a new WallHeightCheckServiceAdapter around that proxy, and
 * passes the adapter with Revit's main window handle to the service.
 */
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Serilog;
using System;
using Fentedor.Revit.Composition;
using Fentedor.Revit.DB.Elements;
using Fentedor.Revit.Tools;

namespace Fentedor.Revit.UI.Commands
{
    internal class WallHeightCheckCommandImpl : IExternalCommandImpl
    {
        private readonly IWallHeightCheckService wallHeightCheckService;
        private readonly IFactory<DocumentProxy, Document> documentProxyFactory;

        public WallHeightCheckCommandImpl(IWallHeightCheckService wallHeightCheckService, IFactory<DocumentProxy, Document> documentProxyFactory)
        {
            this.wallHeightCheckService = wallHeightCheckService ?? throw new ArgumentNullException(nameof(wallHeightCheckService));
            this.documentProxyFactory = documentProxyFactory ?? throw new ArgumentNullException(nameof(documentProxyFactory));
        }

        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var document = commandData.Application.ActiveUIDocument.Document;
            // A new adapter is built for each run, so its cached wall type list lasts only for
            // this execution and is reloaded the next time.
            var adapter = new WallHeightCheckServiceAdapter(this.documentProxyFactory.Create(document));
            this.wallHeightCheckService.CheckWallHeights(adapter, commandData.Application.MainWindowHandle);
            // Reports success whatever the check found; an exception from the service propagates
            // instead of reaching this return.
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
