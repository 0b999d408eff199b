/*
 * Declares the shared context for the select views. It loads system models, project details and
 * the project list asynchronously, each with an optional cancellation token, and it handles login,
 * logout and the signed-in user's details. It implements INotifyPropertyChanged, so bindings can
 * observe property changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IFentedorSelectContext : INotifyPropertyChanged
    {
        /// <summary>
        /// The system id is an int here, while IFentedorApiClient takes string ids.
        /// </summary>
        Task<ISystemModelData> GetModelAsync(int systemId, CancellationToken cancellationToken = default);
        Task<IProjectDetailData> GetProjectDetailsAsync(int projectId, CancellationToken cancellationToken = default);
        Task<IList<IProjectData>> GetProjectsAsync(CancellationToken cancellationToken = default);
        bool IsLoggedIn { get; }
        /// <summary>
        /// The password arrives as a SecureString, and the login can be cancelled through the
        /// token.
        /// </summary>
        Task LoginAsync(string userName, SecureString password, CancellationToken cancellationToken = default);
        void Logout();
        string UserEmail { get; }
        string UserName { get; }
    }
}
