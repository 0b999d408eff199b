/*
 * Builds a concrete FentedorApiClient from the given client options.
 */
namespace Fentedor.Revit.Web.Factories;

using Messages;

public interface IFentedorApiClientFactory
{
    FentedorApiClient CreateClient(IFentedorApiClientOptions options);
}
