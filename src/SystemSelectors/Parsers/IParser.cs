/*
 * Turns a string into T; out lets a derived-type parser stand in for a base one.
 */
namespace Fentedor.Revit.SystemSelectors.Parsers
{
    public interface IParser<out T>
    {
        T Parse(string value);
    }
}
