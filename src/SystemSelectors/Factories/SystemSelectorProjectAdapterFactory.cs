/*
 * Creates a SystemSelectorProjectAdapter for a given Revit document, combining services shared
 * across documents with a ParameterService made new for that document.
 */
using System;
using Autodesk.Revit.DB;
using Serilog;
using Fentedor.Revit.DB.Services;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Parameters;
using Fentedor.Revit.Web;

namespace Fentedor.Revit.SystemSelectors.Factories
{
    internal class SystemSelectorProjectAdapterFactory : ISystemSelectorProjectAdapterFactory
    {
        private readonly IFentedorApiClient client;

        private readonly IUnitConversionService unitConversionService;

        private readonly IParameterInfoService parameterInfoService;

        private readonly ILogger logger;

        public SystemSelectorProjectAdapterFactory(IFentedorApiClient client, IUnitConversionService unitConversionService, IParameterInfoService parameterInfoService, ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.unitConversionService = unitConversionService ?? throw new ArgumentNullException(nameof(unitConversionService));
            this.parameterInfoService = parameterInfoService ?? throw new ArgumentNullException(nameof(parameterInfoService));
            // The logger is tagged with this factory's context once, and that tagged logger is
            // handed to every adapter created.
            this.logger = (logger?.ForContextEx<SystemSelectorProjectAdapterFactory>()) ?? throw new ArgumentNullException(nameof(logger));
        }

        public SystemSelectorProjectAdapter CreateProjectAdapter(Document document)
        {
            // A fresh ParameterService is made on each call because it is tied to one document's
            // application and parameter bindings; the factory keeps no reference to it after
            // returning.
            var parameterService = new ParameterService(document, parameterInfoService);
            return new SystemSelectorProjectAdapter(document, client, parameterInfoService, parameterService, unitConversionService, logger);
        }
    }
}
