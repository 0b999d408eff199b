namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for describing a layer used in a Revit model.
/// </summary>
public interface ILayerModelData
{
    /// <summary>
    /// Function, core and structural flags describe how this layer is placed in the compound
    /// structure.
    /// </summary>
    LayerFunction Function { get; }

    bool IsCore { get; }

    bool IsStructural { get; }

    string Material { get; }

    string MaterialFamily { get; }

    string ModifiedDate { get; }

    /// <summary>
    /// Thickness is a number, unlike most system values, which are strings.
    /// </summary>
    double Thickness { get; }
}
