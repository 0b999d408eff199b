/*
 * Describes a system as a Revit model: identifiers, wall or ceiling type, catalogue details,
 * ratings, optional maximum height and a list of layers. It also holds system and Revit error text
 * and a validity flag.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.Web.Data;

public interface ISystemModelData
{
    string SystemId { get; }

    string FramingSystemId { get; }

    SystemType Type { get; }

    string Name { get; }

    string Model { get; }

    string Manufacturer { get; }

    string Url { get; }

    string Description { get; }

    string AssemblyCode { get; }

    string FireRating { get; }

    string AcousticRating { get; }

    double? MaxHeight { get; }

    IReadOnlyList<ILayerModelData> Layers { get; }

    string SystemError { get;  }

    string RevitError { get;  }

    bool ValidModel { get;  }
}
