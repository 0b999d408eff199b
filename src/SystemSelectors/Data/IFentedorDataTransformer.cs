/*
 * Generic contract converting one data object into a system object.
 */
namespace Fentedor.Revit.SystemSelectors.Data
{
    public interface IFentedorDataTransformer<in TData, out TSystem>
    {
        TSystem Transform(TData data);
    }
}
