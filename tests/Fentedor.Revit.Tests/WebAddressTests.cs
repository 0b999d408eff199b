/*
 * Checks that the URI factory resolves a relative calculate setting against the base URL, while
 * the absolute storage setting is used as given. The system file name, with its space escaped as
 * %20, and the query values must land where expected.
 */
using Fentedor.Revit.Configuration;
using Fentedor.Revit.Web;
using Xunit;

namespace Fentedor.Revit.Tests
{
    public class WebAddressTests
    {
        [Fact]
        public void UriFactoryResolvesRelativeSettingsAgainstTheBaseUrl()
        {
            var configuration = new FentedorRevitConfigurationSection
            {
                BaseUrl = "http://127.0.0.1:5000/",
                CalculateUrl = "calculate/",
                StorageUrl = "http://127.0.0.1:5000/calculate/XML/Systems/",
            };
            var factory = new FentedorUriFactory(configuration);

            Assert.Equal("http://127.0.0.1:5000/calculate/XML/Systems/Shaft%20Wall.xml", factory.GetSystemOptionsUri(SystemType.ShaftWall).AbsoluteUri);
            Assert.Equal("http://127.0.0.1:5000/calculate/shared/getrevitstandardmodeljson.php?siniatid=S1&framingid=F1", factory.GetModelUri("S1", "F1").AbsoluteUri);
            Assert.Equal("http://127.0.0.1:5000/calculate/shared/printsiniatsysteminformation.php?id1=S1", factory.GetSystemInformationUri("S1").AbsoluteUri);
        }
    }
}
