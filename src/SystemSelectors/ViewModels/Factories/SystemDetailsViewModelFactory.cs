/*
 * Creates detail view models for a selected system. The constructor null-checks and stores one API
 * client, image factory, composition data helper and logger, and each CreateDetailsViewModel call
 * returns a new SystemDetailsViewModel built from the caller's system and those shared instances.
 */
using System;
using Serilog;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web;
using Fentedor.Revit.Windows.Media;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class SystemDetailsViewModelFactory : ISystemDetailsViewModelFactory
    {
        private readonly IFentedorApiClient client;
        private readonly IImageFactory imageFactory;
        private readonly ICompositionDataHelper compositionDataHelper;
        private readonly ILogger logger;

        public SystemDetailsViewModelFactory(IFentedorApiClient client, IImageFactory imageFactory, 
            ICompositionDataHelper compositionDataHelper, ILogger logger)
        {
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.imageFactory = imageFactory ?? throw new ArgumentNullException(nameof(imageFactory));
            this.compositionDataHelper = compositionDataHelper ?? throw new ArgumentNullException(nameof(compositionDataHelper));

            // A null logger makes the null-conditional call yield null, which reaches the throw;
            // the stored logger is the one ForContextEx returns for this factory type.
            this.logger = logger?.ForContextEx<SystemDetailsViewModelFactory>() ??
                          throw new ArgumentNullException(nameof(logger));
        }

        public ISystemDetailsViewModel CreateDetailsViewModel(IFentedorSystem system)
        {
            return new SystemDetailsViewModel(system, client, imageFactory, compositionDataHelper, logger);
        }
    }
}
