/*
 * Try-pattern parser that builds a lining from a type string and comments.
 */
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public interface ISelectLiningParser
    {
        bool TryParse(string type, string comments, out SelectLining lining);
    }
}
