/*
 * Creates a LoginWindowViewModel for a given window handle, reusing the select context, error
 * dialog service and URI factory that were checked for null at construction.
 */
using System;
using Fentedor.Revit.Web.Select;
using Fentedor.Revit.Windows.Dialogs;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
	public class LoginWindowViewModelFactory : ILoginWindowViewModelFactory
	{
		private readonly IFentedorSelectContext context;
		private readonly IErrorDialogService errorDialogService;
		private readonly ISelectUriFactory uriFactory;

		public LoginWindowViewModelFactory(
			IFentedorSelectContext context,
			IErrorDialogService errorDialogService,
			ISelectUriFactory uriFactory)
		{
			this.context = context ?? throw new ArgumentNullException(nameof(context));
			this.errorDialogService = errorDialogService ?? throw new ArgumentNullException(nameof(errorDialogService));
			this.uriFactory = uriFactory ?? throw new ArgumentNullException(nameof(uriFactory));
		}

		/// <summary>
		/// windowHandle is passed through unchecked, so IntPtr.Zero reaches the view model as
		/// given.
		/// </summary>
		public LoginWindowViewModel CreateViewModel(IntPtr windowHandle)
		{
			return new LoginWindowViewModel(windowHandle, this.context, this.errorDialogService, this.uriFactory);
		}
	}
}
