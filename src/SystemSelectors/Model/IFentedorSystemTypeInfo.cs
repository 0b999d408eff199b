/*
 * Gives a field descriptor for each value of the shared system contract. The wall and ceiling
 * type-info interfaces extend it and add descriptors for their own values.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo TypeField { get; }

        IFentedorSystemFieldInfo SubTypeField { get; }

        IFentedorSystemFieldInfo CodeField { get; }

        IFentedorSystemFieldInfo ThicknessField { get; }

        IFentedorSystemFieldInfo WeightField { get; }

        IFentedorSystemFieldInfo InstalledCostField { get; }

        IFentedorSystemFieldInfo UniqueIdField { get; }

        IFentedorSystemFieldInfo CompositionIdField { get; }

        IFentedorSystemFieldInfo RwField { get; }

        IFentedorSystemFieldInfo RwCtrField { get; }
    }
}
