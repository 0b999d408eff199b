/*
 * Extends the shared system data with wrapping, second-side lining and second-cavity values, all
 * exposed as strings.
 */
namespace Fentedor.Revit.Web.Data;

public interface ICeilingAttenuationClassSystemData : ISystemData
{
    string Wrapping1Type1 { get; }

    string Lining2Type1 { get; }

    string Lining2Type2 { get; }

    string Cavity2Size { get; }

    string Cavity2InsulType { get; }

    string Cavity2InsulCoverage { get; }
}
