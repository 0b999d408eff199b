/*
 * Gives the wall height check access to a document's wall types. It loads them from the
 * DocumentProxy on the first GetWallTypes call and returns that same cached list afterwards, so
 * changes to the document after the first call are not seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentedor.Revit.DB.Elements;
using Fentedor.Revit.Elements;

namespace Fentedor.Revit.Tools
{
    internal class WallHeightCheckServiceAdapter : IWallHeightCheckServiceAdapter
    {
        private readonly DocumentProxy document;
        private List<IWallType> wallTypes;

        public WallHeightCheckServiceAdapter(DocumentProxy document)
        {
            this.document = document ?? throw new ArgumentNullException(nameof(document));
        }

        public IList<IWallType> GetWallTypes()
        {
            if (this.wallTypes == null)
            {
                this.wallTypes = this.document.GetWallTypes().ToList();
            }

            return this.wallTypes;
        }
    }
}
