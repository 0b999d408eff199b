/*
 * Loads the internal steel stud wall catalogue through the container's API client, turns its
 * systems and metadata into model objects, and drives a numeric thickness filter over them. The
 * filter is set up from the catalogue's thickness field metadata before any value is entered. Each
 * step then checks which system codes pass.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Factories;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters.Factories;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// A selector's collection view and its drop-down filters need PresentationFramework
    /// (CollectionViewSource), which Mono lacks; this goes as far as the catalogue and a
    /// selector's numeric filter.
    /// </summary>
    public class CatalogueFilterTests
    {
        [Fact]
        public async Task ThicknessFilterNarrowsTheCatalogueRefusesTextAndResetRestoresIt()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                var response = await container.Resolve<IFentedorApiClient>().GetInternalSteelStudWallSystemOptionsAsync(false, default);
                var transformer = container.Resolve<IFentedorDataTransformer<IInternalSteelStudWallSystemData, InternalSteelStudWallSystem>>();
                var systems = response.Systems.Select(x => transformer.Transform(x)).ToList();
                var systemType = container.Resolve<IFentedorMetaDataTransformer<IInternalSteelStudWallSystemMetaData, InternalSteelStudWallSystemTypeInfo>>().Transform(response.MetaData);
                var filter = new SystemSelectorFilterViewModelFactory(new FilterViewModelFactory())
                    .CreateDoubleFilterViewModel<IInternalSteelStudWallSystem>(x => x.Thickness);
                // UpdateFrom gives the filter its display name from the field metadata, which is
                // checked below.
                filter.UpdateFrom(systemType.ThicknessField);
                var changes = 0;
                // The handler is attached after UpdateFrom, so only the changes the test makes are
                // counted.
                filter.FilterChanged += (sender, e) => changes++;
                // A local function runs the query again on each call, so every assertion sees the
                // filter's current state.
                IEnumerable<string> Passing() => systems.Where(filter.Passes).Select(x => x.Code);

                Assert.Equal("Thickness (mm)", filter.DisplayName);
                Assert.Equal(new[] { "FIW-101", "FIW-204" }, Passing());

                // A valid value narrows the list to one code and raises FilterChanged exactly
                // once.
                filter.Value = "120";
                Assert.Equal(new[] { "FIW-101" }, Passing());
                Assert.Equal(1, changes);

                // The letter O makes the text fail to parse. The error is stored under the Value
                // property name, and the last valid value, 120, keeps filtering.
                filter.Value = "12O";
                Assert.True(filter.HasErrors);
                Assert.Equal(new[] { "Value must be a number" }, filter.GetErrors(nameof(filter.Value)).Cast<string>());
                Assert.Equal(new[] { "FIW-101" }, Passing());

                // Reset clears both the error and the value, so both systems pass again.
                filter.Reset();
                Assert.False(filter.HasErrors);
                Assert.Equal(new[] { "FIW-101", "FIW-204" }, Passing());
            }
        }
    }
}
