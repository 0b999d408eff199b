/*
 * Contract that builds framing system type info from metadata plus a system type string and a
 * sub-type string.
 */
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Data.Factories
{
    public interface IFentedorFramingSystemTypeInfoFactory
    {
        FentedorFramingSystemTypeInfo CreateFramingSystemTypeInfo(IFramingSystemMetaData metaData, string systemType, string subType);
    }
}
