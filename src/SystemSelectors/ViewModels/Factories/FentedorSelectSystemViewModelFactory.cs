/*
 * Builds a FentedorSelectSystemViewModel from detail data and a context supplied on each call, and
 * gives it the image factory, URI factory, four parsers, error dialog service and logger that this
 * factory holds. The shared services are checked for null once, in the constructor, so a missing
 * dependency fails when the factory is built rather than when a view model is requested. data and
 * context are not checked here and reach the view model constructor as given.
 */
using System;
using Serilog;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.Web.Select;
using Fentedor.Revit.Windows.Dialogs;
using Fentedor.Revit.Windows.Media;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
	public class FentedorSelectSystemViewModelFactory : IFentedorSelectSystemViewModelFactory
	{
		private readonly IImageFactory imageFactory;
		private readonly ISelectUriFactory uriFactory;
		private readonly ISelectSystemCompositionParser compositionParser;
		private readonly ISelectSystemPropertiesParser propertiesParser;
		private readonly ISelectSystemNotesParser notesParser;
		private readonly ISelectSystemFramingDetailsParser framingDetailsParser;
		private readonly IErrorDialogService errorDialogService;
		private readonly ILogger logger;

		public FentedorSelectSystemViewModelFactory(
			IImageFactory imageFactory,
			ISelectUriFactory uriFactory,
			ISelectSystemCompositionParser compositionParser,
			ISelectSystemPropertiesParser propertiesParser,
			ISelectSystemNotesParser notesParser,
			ISelectSystemFramingDetailsParser framingDetailsParser,
			IErrorDialogService errorDialogService,
			ILogger logger)
		{
			this.imageFactory = imageFactory ?? throw new ArgumentNullException(nameof(imageFactory));
			this.uriFactory = uriFactory ?? throw new ArgumentNullException(nameof(uriFactory));
			this.compositionParser = compositionParser ?? throw new ArgumentNullException(nameof(compositionParser));
			this.propertiesParser = propertiesParser ?? throw new ArgumentNullException(nameof(propertiesParser));
			this.notesParser = notesParser ?? throw new ArgumentNullException(nameof(notesParser));
			this.framingDetailsParser = framingDetailsParser ?? throw new ArgumentNullException(nameof(framingDetailsParser));
			this.errorDialogService = errorDialogService ?? throw new ArgumentNullException(nameof(errorDialogService));
			// When logger is null the null-conditional skips ForContextEx and the ?? throws; a
			// null result from ForContextEx throws the same exception. The stored logger is the
			// one returned by ForContextEx, so every view model created below receives that one
			// rather than the logger passed in.
			this.logger = logger?.ForContextEx<FentedorSelectSystemViewModelFactory>() ?? throw new ArgumentNullException(nameof(logger));
		}

		public FentedorSelectSystemViewModel CreateViewModel(ISelectSystemDetailData data, IFentedorSelectSystemViewModelContext context)
		{
			return new FentedorSelectSystemViewModel(
				data,
				context,
				this.imageFactory,
				this.uriFactory,
				this.compositionParser,
				this.propertiesParser,
				this.notesParser,
				this.framingDetailsParser,
				this.errorDialogService,
				this.logger);
		}
	}
}
