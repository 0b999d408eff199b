/*
 * Exercises the web clients against a server reading the shared test data folder. The tests cover
 * catalogue loading and transformation, culture-independent number reading, and the file cache and
 * its invalidation by server file time. They also cover models, material families, system details,
 * framing options, error handling and the token-protected select client. Most tests build their
 * own container from TestEnvironment. The cache test passes an app-data folder so separate
 * containers share one cache.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Autofac;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Data.Factories;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;
using WebServices;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// The web clients, built as the module builds them, against the web services replacement.
    /// </summary>
    public class WebServiceTests
    {
        [Fact]
        public async Task EveryCatalogueLoadsAndBecomesSystemsThroughItsTransformer()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                var client = container.Resolve<IFentedorApiClient>();
                // Every catalogue is fetched with the same arguments, false and a default
                // cancellation token, and its Systems array is handed to the transformer
                // registered for that data and system pair.
                Transform<IInternalSteelStudWallSystemData, InternalSteelStudWallSystem>(container, (await client.GetInternalSteelStudWallSystemOptionsAsync(false, default)).Systems);
                Transform<IMasonryWallSystemData, MasonryWallSystem>(container, (await client.GetMasonryWallSystemOptionsAsync(false, default)).Systems);
                Transform<IExternalSteelWallSystemData, ExternalSteelWallSystem>(container, (await client.GetExternalSteelWallSystemOptionsAsync(false, default)).Systems);
                Transform<IExternalStructuralWallSystemData, ExternalStructuralWallSystem>(container, (await client.GetExternalStructuralWallSystemOptionsAsync(false, default)).Systems);
                Transform<IShaftWallSystemData, ShaftWallSystem>(container, (await client.GetShaftWallSystemOptionsAsync(false, default)).Systems);
                Transform<ICeilingUnderSlabSystemData, CeilingUnderSlabSystem>(container, (await client.GetCeilingUnderSlabSystemOptionsAsync(false, default)).Systems);
                Transform<ICeilingUnderJoistSystemData, CeilingUnderJoistSystem>(container, (await client.GetCeilingUnderJoistSystemOptionsAsync(false, default)).Systems);
                Transform<ICeilingUnderRoofSystemData, CeilingUnderRoofSystem>(container, (await client.GetCeilingUnderRoofSystemOptionsAsync(false, default)).Systems);
                Transform<ICeilingAttenuationClassSystemData, CeilingAttenuationClassSystem>(container, (await client.GetCeilingAttenuationClassSystemOptionsAsync(false, default)).Systems);
                Transform<IHorizontalSteelStudCeilingSystemData, HorizontalSteelStudCeilingSystem>(container, (await client.GetHorizontalSteelStudCeilingSystemOptionsAsync(false, default)).Systems);
                Transform<IHorizontalShaftWallSystemData, HorizontalShaftWallSystem>(container, (await client.GetHorizontalShaftWallSystemOptionsAsync(false, default)).Systems);
            }
        }

        [Fact]
        public async Task CatalogueNumbersReadAsServedOnAMachineWithACommaDecimalSeparator()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                // The data is fetched before the culture changes, so only the transform runs under
                // de-DE.
                var data = (await container.Resolve<IFentedorApiClient>().GetInternalSteelStudWallSystemOptionsAsync(false, default)).Systems.First(x => x.SystemId == "ISSW-0001");
                var culture = CultureInfo.CurrentCulture;
                // de-DE uses a comma as decimal separator, so a transformer parsing with the
                // current culture would misread the catalogue's numbers; the assertion expects 2.1
                // exactly as served.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    Assert.Equal(2.1, container.Resolve<IFentedorDataTransformer<IInternalSteelStudWallSystemData, InternalSteelStudWallSystem>>().Transform(data).TotalRValue);
                }
                finally
                {
                    // The culture is restored in finally so a failed assertion does not leave this
                    // thread on de-DE.
                    CultureInfo.CurrentCulture = culture;
                }
            }
        }

        [Fact]
        public async Task CatalogueComesFromTheCacheUntilTheServerFileChanges()
        {
            // A new app-data folder gives an empty cache, so the first load below has to fetch
            // from the server.
            var appDataFolder = TestEnvironment.NewFolder();
            var file = Path.Combine(TestEnvironment.DataFolder, "calculate", "XML", "Systems", "Shaft Wall.xml");
            // The server file is dated ten minutes back before the first load, so the cached copy
            // written by that load is newer than the server file.
            File.SetLastWriteTimeUtc(file, DateTime.UtcNow.AddMinutes(-10));
            await LoadShaftWalls(appDataFolder);
            var cached = Path.Combine(appDataFolder, "cache", "Shaft Wall.xml");
            // Marking the cached copy shows where the next load came from: the mark appears only
            // if the cache was used.
            File.WriteAllText(cached, File.ReadAllText(cached).Replace("SHW-0001", "SHW-CACHED"));

            Assert.Contains("SHW-CACHED", await LoadShaftWalls(appDataFolder));

            // Dating the server file five minutes ahead makes it newer than the cached copy, so
            // the next load fetches again and the mark is gone.
            File.SetLastWriteTimeUtc(file, DateTime.UtcNow.AddMinutes(5));
            Assert.DoesNotContain("SHW-CACHED", await LoadShaftWalls(appDataFolder));
        }

        [Fact]
        public async Task ModelsLoadWithAndWithoutFramingAndMaterialFamiliesAreCached()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                var client = container.Resolve<IFentedorApiClient>();

                var model = await client.GetModelAsync("EXSW-0001");
                Assert.True(model.ValidModel);
                Assert.NotEmpty(model.Layers);
                // The two-argument overload loads a model for a system together with a framing id.
                Assert.True((await client.GetModelAsync("ISSW-0001", "FR-ISSW-92-01")).ValidModel);

                var family = await client.GetMaterialFileAsync("Fentedor-Brick", null);
                Assert.True(family.Exists);
                // The downloaded family file is overwritten locally; the second request returning
                // that text shows the file on disk is reused rather than fetched again.
                File.WriteAllText(family.FullName, "cached copy");
                var again = await client.GetMaterialFileAsync("Fentedor-Brick", null);
                Assert.Equal("cached copy", File.ReadAllText(again.FullName));
            }
        }

        [Fact]
        public async Task SystemDetailsCarryTheSystemsFieldsCommentsAndNotes()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                var details = await container.Resolve<IFentedorApiClient>().GetSystemDetailsAsync("ISSW-0001");
                var helper = container.Resolve<ICompositionDataHelper>();

                Assert.Equal("ISSW-0001", details.SystemId);
                Assert.Contains(details.Fields, x => x.Category == "COMPOSITION");
                // The note's field name comes from the helper's mapping for FramingDes1, and this
                // lookup must succeed before that name can index Values.
                Assert.True(helper.TryGetNoteNameForField("FramingDes1", out var noteName));
                Assert.False(string.IsNullOrEmpty(details.Values[noteName]));
                Assert.Equal(2, details.Notes.Count);
            }
        }

        [Fact]
        public async Task FramingOptionsOfASystemLoadAsFramingSystems()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                var client = container.Resolve<IFentedorApiClient>();
                var transformer = container.Resolve<IFentedorDataTransformer<IInternalSteelStudWallSystemData, InternalSteelStudWallSystem>>();
                var system = transformer.Transform((await client.GetInternalSteelStudWallSystemOptionsAsync(false, default)).Systems.First(x => x.SystemId == "ISSW-0001"));

                // The framing code of the transformed system selects which framing options are
                // requested.
                var options = await client.GetFramingSystemOptionsAsync(system.GetFramingCode());
                // Type info is built from the options' metadata plus the first system's type and
                // title, which throws if Systems is empty.
                var typeInfo = container.Resolve<IFentedorFramingSystemTypeInfoFactory>().CreateFramingSystemTypeInfo(options.MetaData, options.Systems[0].SystemType, options.Systems[0].Title);
                var framings = options.Systems.Select(container.Resolve<IFentedorFramingSystemFactory>().CreateFramingSystem).ToList();

                Assert.NotNull(typeInfo);
                Assert.Equal(2, framings.Count);
                Assert.All(framings, x => Assert.IsType<InternalSteelStudWallFramingSystem>(x));
            }
        }

        [Fact]
        public async Task AnErrorBodyOrAnUnknownIdFails()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                await Assert.ThrowsAsync<HttpRequestException>(() => container.Resolve<IFentedorApiClient>().GetSystemDetailsAsync("NO-SUCH-SYSTEM"));
            }

            // The error body stands in a data folder and server of its own, which no other test
            // sees.
            var brokenData = TestEnvironment.NewFolder();
            Directory.CreateDirectory(Path.Combine(brokenData, "calculate", "XML", "Systems"));
            // The file holds an error text instead of XML, so the client must recognise the body
            // as an error rather than try to parse it as a catalogue.
            File.WriteAllText(Path.Combine(brokenData, "calculate", "XML", "Systems", "FR-BROKEN.xml"), "ERROR: Database unavailable");
            using (var server = new StandInServer(brokenData, 0))
            {
                server.Start();
                using (var container = TestEnvironment.CreateBuilder(configFile: TestEnvironment.WriteConfigFile(server)).Build())
                {
                    // The error text surfaces as a FentedorWebException whose message carries the
                    // server's wording.
                    var ex = await Assert.ThrowsAsync<FentedorWebException>(() => container.Resolve<IFentedorApiClient>().GetFramingSystemOptionsAsync("FR-BROKEN"));
                    Assert.Contains("Database unavailable", ex.Message);
                }
            }
        }

        [Fact]
        public async Task SelectRefusesABadTokenAndServesAProjectSystemsModelBySelectId()
        {
            using (var container = TestEnvironment.CreateBuilder().Build())
            {
                var client = container.Resolve<ISelectApiClient>();
                // Listing projects with a token that was never issued is refused before any
                // authentication happens.
                await Assert.ThrowsAsync<HttpRequestException>(() => client.GetProjectsAsync("not-a-token"));

                var token = await client.AuthenticateAsync("test.user@example.com", TestEnvironment.Secure("Fentedor-Test-1"));
                var details = await client.GetProjectDetailsAsync(17, token);
                // Single picks the one project system with no catalogue id (null, blank or NA),
                // which can only be reached through its project system id.
                var selectOnly = details.Systems.Single(x => x.SystemId.IsNullOrWhiteSpaceOrNA());
                var model = await client.GetModelAsync(selectOnly.ProjectSystemId, token);
                Assert.True(model.ValidModel);
                // The same id fails with a bad token, so access to the model depends on the token
                // and not on the id alone.
                await Assert.ThrowsAsync<HttpRequestException>(() => client.GetModelAsync(selectOnly.ProjectSystemId, "not-a-token"));
            }
        }

        /// <summary>
        /// Fails unless the catalogue turns into at least two systems, each with a non-blank
        /// UniqueId.
        /// </summary>
        private static void Transform<TData, TSystem>(IContainer container, TData[] systems)
            where TSystem : FentedorSystem
        {
            var transformer = container.Resolve<IFentedorDataTransformer<TData, TSystem>>();
            var transformed = systems.Select(transformer.Transform).ToList();
            Assert.True(transformed.Count >= 2);
            Assert.All(transformed, x => Assert.False(x.UniqueId.IsNullOrWhiteSpace()));
        }

        private static async Task<string> LoadShaftWalls(string appDataFolder)
        {
            // The container is built over the given app-data folder, so successive calls sharing
            // that folder share one cache.
            using (var container = TestEnvironment.CreateBuilder(appDataFolder).Build())
            {
                var options = await container.Resolve<IFentedorApiClient>().GetShaftWallSystemOptionsAsync(false, default);
                // The ids are joined with commas so callers can test for one id with a plain
                // string search.
                return string.Join(",", options.Systems.Select(x => x.SystemId));
            }
        }
    }
}
