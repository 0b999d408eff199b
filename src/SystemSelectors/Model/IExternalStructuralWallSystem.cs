/*
 * Describes an external wall over a structural backing: fire, thermal and three layer values, with
 * a type-info interface holding one descriptor for each. Unlike the steel wall, it does not extend
 * the framing-code contract and has no cavity or internal lining values.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IExternalStructuralWallSystem : IFentedorSystem
    {
        string FireProtection { get; }
        
        FireResistanceLevel Frl { get; }
        
        double TotalRValue { get; }

        IFentedorSystemLayer ExternalCladding { get; }

        IFentedorSystemLayer MoistureBarrier { get; }

        IFentedorSystemLayer ExternalLining { get; }
    }

    public interface IExternalStructuralWallSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FireProtectionField { get; }

        IFentedorSystemFieldInfo FrlField { get; }

        IFentedorSystemFieldInfo TotalRValueField { get; }

        IFentedorSystemFieldInfo ExternalCladdingField { get; }

        IFentedorSystemFieldInfo MoistureBarrierField { get; }

        IFentedorSystemFieldInfo ExternalLiningField { get; }
    }
}
