namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines the possible type of a system.
/// </summary>
public enum SystemType
{
    /// <summary>
    /// Indicates that the system is a wall.
    /// </summary>
    Wall,

    /// <summary>
    /// Indicates that the system is a ceiling.
    /// </summary>
    Ceiling
}
