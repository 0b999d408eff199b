/*
 * Contract converting field metadata into a FentedorSystemFieldInfo.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public interface IFieldMetaDataTransformer
    {
        FentedorSystemFieldInfo Transform(IFieldMetaData metaData);
    }
}
