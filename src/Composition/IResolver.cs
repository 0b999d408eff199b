/*
 * Declares resolution contracts: a general resolver that takes a generic type argument or a Type
 * object, and a typed resolver bound to one T. Plain, keyed and named lookups each have an
 * optional form, limited to reference types so that a miss can come back as null.
 */
using System;

namespace Fentedor.Revit.Composition
{
    public interface IResolver
    {
        T Resolve<T>();
        object Resolve(Type type);

        T ResolveOptional<T>() where T : class;
        object ResolveOptional(Type type);

        T ResolveKeyed<T>(object key);
        object ResolveKeyed(Type type, object key);

        T ResolveOptionalKeyed<T>(object key) where T : class;
        object ResolveOptionalKeyed(Type type, object key);

        T ResolveNamed<T>(string name);
        object ResolveNamed(Type type, string name);

        T ResolveOptionalNamed<T>(string name) where T : class;
        object ResolveOptionalNamed(Type type, string name);
    }

    public interface IResolver<out T> where T : class
    {
        T Resolve();
        T ResolveKeyed(object key);
        T ResolveNamed(string name);

        T ResolveOptional();
        T ResolveOptionalKeyed(object key);
        T ResolveOptionalNamed(string name);
    }
}
