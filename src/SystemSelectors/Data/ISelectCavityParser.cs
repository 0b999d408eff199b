/*
 * Try-pattern parser that builds a cavity from description, size, framing and insulation text.
 * False means no cavity was produced.
 */
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public interface ISelectCavityParser
    {
        bool TryParse(string desc, string sizeDesc, string framingDesc, string framingType, string framingSizeDesc, string framingComments, string insulationType, string insulationCoverage, out ICavity cavity);
    }
}
