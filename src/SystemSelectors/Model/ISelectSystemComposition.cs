/*
 * A selected system's composition: three cavities (first, second and centre) and a list of linings
 * for each side.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectSystemComposition
    {
        ICavity Cavity1 { get; }

        ICavity Cavity2 { get; }

        ICavity CavityCentre { get; }

        IReadOnlyList<ISelectLining> Side1 { get; }

        IReadOnlyList<ISelectLining> Side2 { get; }
    }
}
