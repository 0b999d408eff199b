/*
 * Holds the sign-in state for the Select API and passes the stored token into every data request.
 * LoginAsync authenticates, reads the user details, and only then stores the token and raises
 * change notifications for the sign-in properties. The three fetch methods throw
 * InvalidOperationException until IsLoggedIn is true. Logout clears the token and notifies
 * IsLoggedIn.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;
using Serilog;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class FentedorSelectContext : NotifyPropertyChanged, IFentedorSelectContext
    {
        private readonly ISelectApiClient client;
        private readonly ILogger logger;
        /// <summary>
        /// Null or whitespace means signed out; the token is passed as-is to each client call.
        /// </summary>
        private string authToken;
        /// <summary>
        /// Logout does not clear this, so UserEmail and UserName keep the last signed-in user's
        /// values.
        /// </summary>
        private IUserDetails userDetails;

        public FentedorSelectContext(ISelectApiClient client, ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.logger = logger?.ForContextEx<FentedorSelectContext>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public async Task<ISystemModelData> GetModelAsync(int systemId, CancellationToken cancellationToken = default)
        {
            // The check runs before any client call, so a signed-out context never sends a
            // request.
            if (!IsLoggedIn) throw new InvalidOperationException("Login is required in order to retrieve Project Details");
            return await client.GetModelAsync(systemId, authToken, cancellationToken);
        }

        public async Task<IProjectDetailData> GetProjectDetailsAsync(int projectId, CancellationToken cancellationToken = default)
        {
            if (!IsLoggedIn) throw new InvalidOperationException("Login is required in order to retrieve Project Details");
            return await client.GetProjectDetailsAsync(projectId, authToken, cancellationToken);
        }

        public async Task<IList<IProjectData>> GetProjectsAsync(CancellationToken cancellationToken = default)
        {
            if (!IsLoggedIn) throw new InvalidOperationException("Login is required in order to retrieve Projects");
            return await client.GetProjectsAsync(authToken, cancellationToken);
        }

        /// <summary>
        /// Derived from the token alone, so it is false again as soon as Logout sets the token to
        /// null.
        /// </summary>
        public bool IsLoggedIn => !authToken.IsNullOrWhiteSpace();

        public async Task LoginAsync(string userName, SecureString password, CancellationToken cancellationToken = default)
        {
            logger.Information("Signing in");
            try
            {
                // The token is kept only once the user details have been read, so a failed
                // details call leaves the context signed out.
                var token = await client.AuthenticateAsync(userName, password, cancellationToken);
                userDetails = await client.GetUserDetailsAsync(token, cancellationToken);
                authToken = token;
                // Notifications are raised only after both fields are set, so bound views read a
                // consistent user.
                OnPropertyChanged(nameof(IsLoggedIn));
                OnPropertyChanged(nameof(UserEmail));
                OnPropertyChanged(nameof(UserName));
                logger.Information("Sign In completed - User: {UserName}, Email: {UserEmail}", userDetails.Name, userDetails.Email);
            }
            catch (OperationCanceledException)
            {
                logger.Information("Sign In cancelled");
                // The token and user fields are unchanged, so a cancelled sign-in keeps whatever
                // state was there before.
                throw;
            }
            catch (Exception e)
            {
                // Logged here and rethrown, so the caller still receives the failure.
                logger.Error(e, "Sign in failed");
                throw;
            }
        }

        public void Logout()
        {
            authToken = null;
            // Only IsLoggedIn is notified; UserEmail and UserName raise no change here.
            OnPropertyChanged(nameof(IsLoggedIn));
        }

        public string UserEmail => userDetails?.Email;

        public string UserName => userDetails?.Name;
    }
}
