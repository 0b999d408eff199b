/*
 * Adds a framing code to a system; several system contracts extend it.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IHasFramingCode
    {
        string FramingCode { get; }
    }
}
