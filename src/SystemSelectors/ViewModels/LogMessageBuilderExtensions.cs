/*
 * Extension methods that append a system's identifying fields to a LogMessageBuilder in a fixed
 * order, omitting optional identifiers that are blank or marked not applicable.
 */
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    internal static class LogMessageBuilderExtensions
    {
        /// <summary>
        /// ProjectSystemId and Number are appended every time; SystemId and FramingId only when
        /// IsNullOrWhiteSpaceOrNA returns false for them.
        /// </summary>
        public static LogMessageBuilder AppendDetails(this LogMessageBuilder builder, ISelectSystemDetailData system)
        {
            return builder
                .AppendDetail(nameof(ISelectSystemDetailData.ProjectSystemId), system.ProjectSystemId, "SELECT System Id")
                .AppendDetail("SystemNo", system.Number, "System No")
                .AppendDetailIf(!system.SystemId.IsNullOrWhiteSpaceOrNA(), nameof(ISelectSystemDetailData.SystemId), system.SystemId, "Id")
                .AppendDetailIf(!system.FramingId.IsNullOrWhiteSpaceOrNA(), "FramingSystemId", system.FramingId, "Framing System Id");
        }

        public static LogMessageBuilder AppendDetails(this LogMessageBuilder builder, ISelectSystemDetailData system, ISystemModelData model)
        {
            // A null model makes the ?. chain null, ?? turns that into true, and the negation
            // drops SystemName; the name, when present, comes before the system details.
            return builder
                .AppendDetailIf(!(model?.Name.IsNullOrWhiteSpaceOrNA() ?? true), "SystemName", model?.Name, "System Name")
                .AppendDetails(system);
        }
    }
}
