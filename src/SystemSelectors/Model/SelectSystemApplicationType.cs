#pragma warning disable 1591

namespace Fentedor.Revit.SystemSelectors.Model
{

    /// <summary>
    /// Represents an application type of a system
    /// </summary>
    public enum SelectSystemApplicationType
    {
        Unknown,

        Base,

        Plus,

        Plus2PlusDefender,

        Plus4PlusDefender,

        Macroform

    }

    #pragma warning restore 1591
}
