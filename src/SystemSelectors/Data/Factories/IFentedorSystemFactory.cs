/*
 * Contract that builds a FentedorSystem model from system data.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data.Factories
{
    public interface IFentedorSystemFactory
    {
        FentedorSystem CreateSystem(ISystemData data);
    }
}
