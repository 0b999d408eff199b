/*
 * Adapts an Autofac component context to the resolver interfaces, either for any type or for one
 * fixed type T. Each method forwards to the matching context call. A DependencyResolutionException
 * from that call is rethrown as ResolutionException naming the requested type, and the name as
 * well for named lookups. The original exception is kept as the inner exception, and other
 * exceptions pass through unchanged. The optional variants return null when no registration
 * matches instead of throwing.
 */
using Autofac;
using Autofac.Core;
using System;

namespace Fentedor.Revit.Composition.Autofac
{
    public class Resolver : IResolver
    {
        /// <summary>
        /// The context that every lookup goes through; this class adds no registrations of its own.
        /// </summary>
        private readonly IComponentContext context;

        public Resolver(IComponentContext context)
        {
            // Rejected here so that a later lookup never fails on a null context.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            this.context = context;
        }

        public T Resolve<T>()
        {
            try
            {
                return context.Resolve<T>();
            }
            catch (DependencyResolutionException ex)
            {
                // Callers only need to handle ResolutionException; the Autofac detail stays in
                // InnerException.
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName, ex);
            }
        }

        public object Resolve(Type type)
        {
            try
            {
                return context.Resolve(type);
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + type.FullName, ex);
            }
        }

        public T ResolveOptional<T>() where T : class
        {
            try
            {
                // Returns null only when T has no registration. A registered component that fails
                // to build still throws, and that exception is wrapped.
                return context.ResolveOptional<T>();
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName, ex);
            }
        }

        public object ResolveOptional(Type type)
        {
            try
            {
                return context.ResolveOptional(type);
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + type.FullName, ex);
            }
        }

        public T ResolveKeyed<T>(object key)
        {
            try
            {
                return context.ResolveKeyed<T>(key);
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName, ex);
            }
        }

        public object ResolveKeyed(Type type, object key)
        {
            try
            {
                // Autofac's non-generic overload takes the key before the type, the reverse of
                // this method's parameter order.
                return context.ResolveKeyed(key, type);
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + type.FullName, ex);
            }
        }

        public T ResolveOptionalKeyed<T>(object key) where T : class
        {
            try
            {
                return context.ResolveOptionalKeyed<T>(key);
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName, ex);
            }
        }

        public object ResolveOptionalKeyed(Type type, object key)
        {
            try
            {
                object instance;
                // TryResolveKeyed returns false when nothing is registered under key for type.
                // That falls through to the null below, matching the generic optional form.
                if (context.TryResolveKeyed(key, type, out instance))
                {
                    return instance;
                }
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + type.FullName, ex);
            }

            // Reached only when the lookup found no registration.
            return null;
        }

        public T ResolveNamed<T>(string name)
        {
            try
            {
                return context.ResolveNamed<T>(name);
            }
            catch (DependencyResolutionException ex)
            {
                // Named failures quote the name in the message, e.g. Unable to resolve instance of
                // X named "main".
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName + " named \"" + name + "\"", ex);
            }
        }

        public object ResolveNamed(Type type, string name)
        {
            try
            {
                // As with the keyed lookup, Autofac takes the name first and the type second.
                return context.ResolveNamed(name, type);
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + type.FullName + " named \"" + name + "\"", ex);
            }
        }

        public T ResolveOptionalNamed<T>(string name) where T : class
        {
            try
            {
                return context.ResolveOptionalNamed<T>(name);
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName + " named \"" + name + "\"", ex);
            }
        }

        public object ResolveOptionalNamed(Type type, string name)
        {
            try
            {
                object instance;
                // Same try pattern as the keyed optional lookup, so a missing named registration
                // yields null.
                if (context.TryResolveNamed(name, type, out instance))
                {
                    return instance;
                }
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + type.FullName + " named \"" + name + "\"", ex);
            }

            return null;
        }
    }

    /// <summary>
    /// Type-specific form with the same forwarding and exception wrapping, where T is fixed by the
    /// class. The class constraint lets the optional lookups return null.
    /// </summary>
    public class Resolver<T> : IResolver<T> where T : class
    {
        private readonly IComponentContext context;

        public Resolver(IComponentContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            this.context = context;
        }

        public T Resolve()
        {
            try
            {
                return context.Resolve<T>();
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName, ex);
            }
        }

        public T ResolveKeyed(object key)
        {
            try
            {
                return context.ResolveKeyed<T>(key);
            }
            catch (DependencyResolutionException ex)
            {
                // The message names only the type, not the key.
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName, ex);
            }
        }

        public T ResolveNamed(string name)
        {
            try
            {
                return context.ResolveNamed<T>(name);
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName + " named \"" + name + "\"", ex);
            }
        }

        public T ResolveOptional()
        {
            try
            {
                return context.ResolveOptional<T>();
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName, ex);
            }
        }

        public T ResolveOptionalKeyed(object key)
        {
            try
            {
                return context.ResolveOptionalKeyed<T>(key);
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName, ex);
            }
        }

        public T ResolveOptionalNamed(string name)
        {
            try
            {
                return context.ResolveOptionalNamed<T>(name);
            }
            catch (DependencyResolutionException ex)
            {
                throw new ResolutionException("Unable to resolve instance of " + typeof(T).FullName + " named \"" + name + "\"", ex);
            }
        }
    }
}
