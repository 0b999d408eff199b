/*
 * Describes a framing system and its type info as a pair apart from the system contract. It does
 * not extend that contract, and it keeps Weight, InstalledCost and the load and deflection values
 * as strings rather than numbers. Each framing interface that follows extends one of these two.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IFentedorFramingSystem
    {
        string Type { get; }

        string SubType { get; }

        string Code { get; }

        string UniqueId { get; }

        string Weight { get; }

        string InstalledCost { get; }

        string LoadWu { get; }

        string LoadWs { get; }

        string DesignDeflection { get; }
    }

    public interface IFentedorFramingSystemTypeInfo
    {
        IFentedorSystemFieldInfo TypeField { get; }

        IFentedorSystemFieldInfo SubTypeField { get; }

        IFentedorSystemFieldInfo CodeField { get; }

        IFentedorSystemFieldInfo UniqueIdField { get; }

        IFentedorSystemFieldInfo WeightField { get; }

        IFentedorSystemFieldInfo InstalledCostField { get; }

        IFentedorSystemFieldInfo LoadWuField { get; }

        IFentedorSystemFieldInfo LoadWsField { get; }

        IFentedorSystemFieldInfo DesignDeflectionField { get; }
    }
}
