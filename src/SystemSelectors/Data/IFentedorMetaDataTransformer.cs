/*
 * Generic contract converting one metadata object into type info.
 */
namespace Fentedor.Revit.SystemSelectors.Data
{
    public interface IFentedorMetaDataTransformer<in TMetaData, out TTypeInfo>
    {
        TTypeInfo Transform(TMetaData metaData);
    }
}
