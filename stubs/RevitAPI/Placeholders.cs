// Stand-in for the Revit API (RevitAPI.dll): namespaces the add-in imports but uses nothing from;
// each needs one type to exist.
namespace Autodesk.Revit.DB.Architecture
{
    public class Room : Element
    {
        internal Room()
        {
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural,
    }
}
