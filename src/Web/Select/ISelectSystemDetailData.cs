/*
 * Defines two read-only contracts: a system detail record and a properties record describing three
 * cavities. The detail record holds identifiers, codes, text summaries, image URLs and a flag. It
 * also nests a composition object and a properties object, each alongside a string summary.
 */
namespace Fentedor.Revit.Web.Select {
    public interface ISelectSystemDetailData{
        string ApplicationType { get; }
        ISelectSystemCompositionData Composition { get; }
        string CompositionSummary { get; }
        /// <summary>
        /// Flag is a plain string; SelectFlags separately declares the GREEN, YELLOW and RED
        /// constants.
        /// </summary>
        string Flag { get; }
        string FramingId { get; }
        string FramingSummary { get; }
        string IllustrationHorizontalUrl { get; }
        string IllustrationVerticalUrl { get; }
        /// <summary>
        /// ProjectSystemId and Number are integers, while SystemId and FramingId are strings.
        /// </summary>
        int ProjectSystemId { get; }
        int Number { get; }
        string ProjectReference { get; }
        ISelectSystemPropertiesData Properties { get; }
        string PropertiesSummary { get; }
        string Remarks { get; }
        string Rw { get; }
        string RwCtr { get; }
        string SystemCode { get;}
        string SystemId { get; }
        string SystemImageUrl { get; }
        string SystemNotes { get; }
        string SystemType { get; }
    }
    /// <summary>
    /// Each cavity (1, Centre and 2) carries the same six string fields: Des, Size, FramingSize,
    /// FramingType, InsulType and InsulCoverage.
    /// </summary>
    public interface ISelectSystemPropertiesData {
        string Cavity1Des { get; }
        string Cavity1Size { get; }
        string Cavity1FramingSize { get; }
        string Cavity1FramingType { get; }
        string Cavity1InsulType { get; }
        string Cavity1InsulCoverage { get; }
        string CavityCentreDes { get; }
        string CavityCentreSize { get; }
        string CavityCentreFramingSize { get; }
        string CavityCentreFramingType { get; }
        string CavityCentreInsulType { get; }
        string CavityCentreInsulCoverage { get; }
        string Cavity2Des { get; }
        string Cavity2Size { get; }
        string Cavity2FramingSize { get; }
        string Cavity2FramingType { get; }
        string Cavity2InsulType { get; }
        string Cavity2InsulCoverage { get; }
    }
}
