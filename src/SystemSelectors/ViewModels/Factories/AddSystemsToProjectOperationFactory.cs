/*
 * Creates a new AddSystemsToProjectOperation on each call. The only input is the logger, which is
 * derived once in the constructor and handed to every operation.
 */
using Fentedor.Revit.Logging.Serilog;
using System;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class AddSystemsToProjectOperationFactory : IAddSystemsToProjectOperationFactory
    {
        private readonly Serilog.ILogger logger;

        public AddSystemsToProjectOperationFactory(Serilog.ILogger logger)
        {
            this.logger = logger?.ForContextEx<AddSystemsToProjectOperationFactory>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public AddSystemsToProjectOperation CreateOperation()
        {
            return new AddSystemsToProjectOperation(logger);
        }
    }
}
