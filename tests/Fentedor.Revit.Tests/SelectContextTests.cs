/*
 * Tests FentedorSelectContext's sign-in state against the local server. A wrong password throws
 * and leaves it signed out. The right one signs in, names the user, raises PropertyChanged for
 * IsLoggedIn and lets project 17's details be read. Signing out makes that read throw
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.Web.Select;
using Xunit;

namespace Fentedor.Revit.Tests
{
    public class SelectContextTests
    {
        [Fact]
        public async Task SignInOpensTheUsersProjectsAndSignOutClosesThem()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                var context = new FentedorSelectContext(container.Resolve<ISelectApiClient>(), TestEnvironment.Logger);
                var changes = new List<string>();
                // Records every property name raised, so the sign-in's IsLoggedIn notification can
                // be found among them.
                context.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);

                await Assert.ThrowsAnyAsync<Exception>(() => context.LoginAsync("test.user@example.com", TestEnvironment.Secure("wrong")));
                Assert.False(context.IsLoggedIn);

                await context.LoginAsync("test.user@example.com", TestEnvironment.Secure("Fentedor-Test-1"));
                Assert.True(context.IsLoggedIn);
                Assert.Equal("Test User", context.UserName);
                Assert.Contains(nameof(context.IsLoggedIn), changes);
                // Assert.Equal compares in sequence, so the two system codes must come back in
                // this order.
                Assert.Equal(new[] { "FIW-101", "CUSTOM-MAS-1" }, (await context.GetProjectDetailsAsync(17)).Systems.Select(x => x.SystemCode));

                context.Logout();
                Assert.False(context.IsLoggedIn);
                await Assert.ThrowsAsync<InvalidOperationException>(() => context.GetProjectDetailsAsync(17));
            }
        }
    }
}
