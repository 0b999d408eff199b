/*
 * Declares a factory contract that yields a SelectApiClient through CreateClient.
 */
using System.Net.Http;

namespace Fentedor.Revit.Web.Select.Factories {
    public interface ISelectApiClientFactory {
        SelectApiClient CreateClient();
    }
}
