/*
 * Contract that builds a FentedorSystemTypeInfo from system metadata.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data.Factories
{
    public interface IFentedorSystemTypeInfoFactory
    {
        FentedorSystemTypeInfo CreateSystemTypeInfo(ISystemMetaData metaData);
    }
}
