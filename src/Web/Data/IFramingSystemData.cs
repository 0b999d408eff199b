/*
 * Describes a framing system with string values for its identity, weight, cost, loads, deflection,
 * two frames, three supports and an anchor demand.
 */
namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines data for framing systems.
/// </summary>
public interface IFramingSystemData
{
    /// <summary>
    /// This interface does not extend ISystemData, so SystemType and Title are declared here
    /// directly, and framing data cannot be passed where system data is expected.
    /// </summary>
    string SystemType { get; }

    string Title { get; }

    string FramingCode { get; }

    string FramingId { get; }

    string FrameWeight { get; }

    string FrameInstalledCost { get; }

    string LoadWu { get; }

    string LoadWs { get; }

    string DesignDeflection { get; }

    string Frame1Span { get; }

    string Frame1SpanType { get; }

    string Frame1Config { get; }

    string Frame1Enhance { get; }

    string Frame1Type { get; }

    string Frame1Spacing { get; }

    string Frame1Connection { get; }

    string Support1Type1 { get; }

    string Support2Type1 { get; }

    string Support3Type1 { get; }

    string Frame2Type { get; }

    string Frame2Spacing { get; }

    string Frame2Span { get; }

    string Frame2SpanType { get; }

    string Anchor1Demand { get; }
}
