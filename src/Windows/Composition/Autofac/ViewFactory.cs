using System;
using System.Windows;

using Autofac;

namespace Fentedor.Revit.Windows.Composition.Autofac
{
    /// <summary>
    /// Creates a new <typeparamref name="TView"/> from the container for each call and makes the
    /// view model its data context.
    /// </summary>
    internal class ViewFactory<TView, TViewModel> : IViewFactory<TViewModel>
        where TView : FrameworkElement
    {
        private readonly IComponentContext context;

        public ViewFactory(IComponentContext context)
        {
            this.context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public FrameworkElement CreateView(TViewModel obj)
        {
            TView view = context.Resolve<TView>();
            view.DataContext = obj;
            return view;
        }
    }
}
