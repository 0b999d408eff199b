using System.Windows;

using Autofac;

namespace Fentedor.Revit.Windows.Composition.Autofac
{
    /// <summary>
    /// Registers a view for a view model type as an <see cref="IViewFactory{T}"/>, which the view
    /// resolvers look up. The view itself is registered too, so its constructor dependencies come
    /// from the container.
    /// </summary>
    public static class ContainerBuilderExtensions
    {
        public static void RegisterView<TView, TViewModel>(this ContainerBuilder builder)
            where TView : FrameworkElement
        {
            RegisterViewType<TView>(builder);
            builder.Register(c => new ViewFactory<TView, TViewModel>(c.Resolve<IComponentContext>()))
                   .As<IViewFactory<TViewModel>>();
        }

        /// <summary>
        /// The same key may be used for several view model types; the view model type tells the
        /// registrations apart.
        /// </summary>
        public static void RegisterKeyedView<TView, TViewModel>(this ContainerBuilder builder, object viewKey)
            where TView : FrameworkElement
        {
            RegisterViewType<TView>(builder);
            builder.Register(c => new ViewFactory<TView, TViewModel>(c.Resolve<IComponentContext>()))
                   .Keyed<IViewFactory<TViewModel>>(viewKey);
        }

        /// <summary>
        /// One view type often serves several view model types; it is registered once.
        /// </summary>
        private static void RegisterViewType<TView>(ContainerBuilder builder)
            where TView : FrameworkElement
        {
            builder.RegisterType<TView>().IfNotRegistered(typeof(TView));
        }
    }
}
