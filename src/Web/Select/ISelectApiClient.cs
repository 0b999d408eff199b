namespace Fentedor.Revit.Web.Select;

using Fentedor.Revit.Web.Data;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Apart from sign-in, every call needs the token returned by AuthenticateAsync.
/// </summary>
public interface ISelectApiClient
{
    /// <summary>
    /// Authenticates a user.
    /// </summary>
    /// <param name="userName">User name</param>
    /// <param name="password">Password</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Authentication token</returns>
    Task<string> AuthenticateAsync(string userName, SecureString password, CancellationToken cancellationToken = new());

    /// <summary>
    /// Gets a system model.
    /// </summary>
    /// <param name="systemId">Identifier for the sytem</param>
    /// <param name="authToken">Authentication token</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>System model</returns>
    Task<ISystemModelData> GetModelAsync(int systemId, string authToken, CancellationToken cancellationToken = new());

    /// <summary>
    /// Gets details about a project.
    /// </summary>
    /// <param name="projectId">Identifier of the project</param>
    /// <param name="authToken">Authentication token</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Project details</returns>
    Task<IProjectDetailData> GetProjectDetailsAsync(int projectId, string authToken, CancellationToken cancellationToken = new());

    /// <summary>
    /// Gets a list of projects for the specified user.
    /// </summary>
    /// <param name="authToken">Authentication token</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Collection of project data</returns>
    Task<IList<IProjectData>> GetProjectsAsync(string authToken, CancellationToken cancellationToken = new());

    /// <summary>
    /// Gets details of the user who owns the given token.
    /// </summary>
    Task<IUserDetails> GetUserDetailsAsync(string authToken, CancellationToken cancellationToken = new());
}
