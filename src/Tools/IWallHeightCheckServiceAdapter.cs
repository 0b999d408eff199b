/*
 * Declares the adapter that supplies the wall types a height check reads.
 */
using System.Collections.Generic;

using Fentedor.Revit.Elements;

namespace Fentedor.Revit.Tools
{
    public interface IWallHeightCheckServiceAdapter
    {
        IList<IWallType> GetWallTypes();
    }
}
