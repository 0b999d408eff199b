/*
 * Declares the client for the web API. It has typed option fetches per system family, a general
 * options fetch keyed by SystemType, and calls for system details, framing options, models and
 * material files. Each typed method returns a SystemOptionsResponse that pairs a data type with
 * its metadata type. The typed methods require both the refresh flag and the cancellation token.
 * The general methods default refresh to false and cancellation to none.
 */
using System.Threading.Tasks;
using System.Threading;
using System.IO;
using Fentedor.Revit.Web.Messages;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.Web
{
    public interface IFentedorApiClient
    {
        /// <summary>
        /// The eleven typed option methods differ only in their data and metadata type arguments.
        /// </summary>
        Task<SystemOptionsResponse<InternalSteelStudWallSystemData, InternalSteelStudWallSystemMetaData>> GetInternalSteelStudWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);
        Task<SystemOptionsResponse<MasonryWallSystemData, MasonryWallSystemMetaData>> GetMasonryWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);
        Task<SystemOptionsResponse<ExternalSteelWallSystemData, ExternalSteelWallSystemMetaData>> GetExternalSteelWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);
        Task<SystemOptionsResponse<ExternalStructuralWallSystemData, ExternalStructuralWallSystemMetaData>> GetExternalStructuralWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);
        Task<SystemOptionsResponse<ShaftWallSystemData, ShaftWallSystemMetaData>> GetShaftWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);
        Task<SystemOptionsResponse<CeilingUnderSlabSystemData, CeilingUnderSlabSystemMetaData>> GetCeilingUnderSlabSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);
        Task<SystemOptionsResponse<CeilingUnderRoofSystemData, CeilingUnderRoofSystemMetaData>> GetCeilingUnderRoofSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);
        Task<SystemOptionsResponse<CeilingUnderJoistSystemData, CeilingUnderJoistSystemMetaData>> GetCeilingUnderJoistSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);
        Task<SystemOptionsResponse<CeilingAttenuationClassSystemData, CeilingAttenuationClassSystemMetaData>> GetCeilingAttenuationClassSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);
        Task<SystemOptionsResponse<HorizontalSteelStudCeilingSystemData, HorizontalSteelStudCeilingSystemMetaData>> GetHorizontalSteelStudCeilingSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);
        Task<SystemOptionsResponse<HorizontalShaftWallSystemData, HorizontalShaftWallSystemMetaData>> GetHorizontalShaftWallSystemOptionsAsync(bool refresh, CancellationToken cancellationToken);

        /// <summary>
        /// Returns a FileInfo, so the material arrives as a file on disk. The modified date is
        /// passed as a string.
        /// </summary>
        Task<FileInfo> GetMaterialFileAsync(string name, string modifiedDate, CancellationToken cancellationToken = default);

        /// <summary>
        /// System ids are strings here, while the select context uses int ids.
        /// </summary>
        Task<ISystemModelData> GetModelAsync(string systemId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Adds a framing system id to fetch the model for a system combined with that framing
        /// system.
        /// </summary>
        Task<ISystemModelData> GetModelAsync(string systemId, string framingSystemId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Returns the untyped ISystemOptionsResponse, so the caller chooses the family at run time
        /// through SystemType.
        /// </summary>
        Task<ISystemOptionsResponse> GetSystemOptionsAsync(SystemType systemType, bool refresh = false, CancellationToken cancellationToken = default);
        /// <summary>
        /// Unlike the other general methods, this one returns a concrete data type rather than an
        /// interface.
        /// </summary>
        Task<SystemDetailsData> GetSystemDetailsAsync(string systemId, bool refresh = false, CancellationToken cancellationToken = default);
        /// <summary>
        /// Framing options are keyed by a framing code string, not by a system id.
        /// </summary>
        Task<FramingSystemOptionsResponse> GetFramingSystemOptionsAsync(string framingCode, bool refresh = false, CancellationToken cancellationToken = default);
    }
}
