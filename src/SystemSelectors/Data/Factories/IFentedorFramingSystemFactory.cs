/*
 * Contract that builds a FentedorFramingSystem model from framing system data.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data.Factories
{
    public interface IFentedorFramingSystemFactory
    {
        FentedorFramingSystem CreateFramingSystem(IFramingSystemData data);
    }
}
