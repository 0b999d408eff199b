/*
 * Caches the views that the base resolver creates, so asking again for the same view model and key
 * returns the same element. ResolveView looks in the dictionary before asking the base resolver.
 * The Remove methods all go through one private step that drops the entry and clears the view's
 * data context. The cache is a plain dictionary shared by every call on this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

using Autofac;

namespace Fentedor.Revit.Windows.Composition.Autofac
{
    /// <summary>
    /// Returns the same view for the same view model and key until the view is removed. A removed
    /// view loses its data context, so it lets go of its view model.
    /// </summary>
    public class CachingViewResolver : ViewResolver, ICachingViewResolver
    {
        private readonly Dictionary<CacheKey, FrameworkElement> views = new Dictionary<CacheKey, FrameworkElement>();

        public CachingViewResolver(IComponentContext context)
            : base(context)
        {
        }

        protected override FrameworkElement ResolveView(object viewModel, Type declaredType, object key)
        {
            // A null view model bypasses the cache entirely, so each such call goes straight to
            // the base resolver and gets a new view or null.
            if (viewModel == null)
                return base.ResolveView(viewModel, declaredType, key);

            var cacheKey = new CacheKey(viewModel, key);
            if (!views.TryGetValue(cacheKey, out FrameworkElement view))
            {
                view = base.ResolveView(viewModel, declaredType, key);
                // Only a non-null view is stored; when no view is registered, nothing is
                // remembered and the lookup runs again on the next call.
                if (view != null)
                    views.Add(cacheKey, view);
            }

            return view;
        }

        public void RemoveView(FrameworkElement view)
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));

            // The matching keys are copied into a list first, because removing entries while
            // enumerating the dictionary would throw. Every entry holding this exact instance is
            // removed, whatever its key.
            foreach (CacheKey cacheKey in views.Where(x => x.Value == view).Select(x => x.Key).ToList())
                Remove(cacheKey);
        }

        /// <summary>
        /// Looks up the entry made without a key; if none is cached, nothing happens.
        /// </summary>
        public void RemoveViewFor<T>(T obj) => Remove(new CacheKey(obj, null));

        public void RemoveKeyedViewFor<T>(T obj, object key) => Remove(new CacheKey(obj, key ?? throw new ArgumentNullException(nameof(key))));

        public void RemoveNamedViewFor<T>(T obj, string name) => Remove(new CacheKey(obj, name ?? throw new ArgumentNullException(nameof(name))));

        private void Remove(CacheKey cacheKey)
        {
            if (views.TryGetValue(cacheKey, out FrameworkElement view))
            {
                views.Remove(cacheKey);
                view.DataContext = null;
            }
        }

        /// <summary>
        /// View models compare by reference, keys by value.
        /// </summary>
        private readonly struct CacheKey : IEquatable<CacheKey>
        {
            private readonly object viewModel;
            private readonly object key;

            public CacheKey(object viewModel, object key)
            {
                this.viewModel = viewModel;
                this.key = key;
            }

            public bool Equals(CacheKey other) => ReferenceEquals(viewModel, other.viewModel) && Equals(key, other.key);

            public override bool Equals(object obj) => obj is CacheKey other && Equals(other);

            /// <summary>
            /// Uses the reference hash to match the ReferenceEquals test in Equals, so two view
            /// models that compare equal by value still get separate entries and separate views.
            /// </summary>
            public override int GetHashCode() => RuntimeHelpers.GetHashCode(viewModel) * 31 + (key?.GetHashCode() ?? 0);
        }
    }
}
