/*
 * Turns a Type into a readable name, joining nested types with "+" and replacing a generic type's
 * arity suffix with its arguments, each formatted the same way recursively.
 */
using System;
using System.Linq;

namespace Fentedor.Revit
{
    public static class TypeExtensions
    {
        /// <summary>
        /// A readable type name: generic arguments are written out ("Factory&lt;String&gt;" rather
        /// than "Factory`1"), with namespaces only where asked for.
        /// </summary>
        public static string FormatName(this Type type, bool includeNamespace = false, bool includeGenericArgumentNamespaces = false)
        {
            // A null FullName, as for a generic parameter, leaves the namespace out.
            var name = includeNamespace && type.FullName != null ? type.Namespace + "." + GetNestedName(type) : GetNestedName(type);

            if (!type.IsGenericType)
            {
                return name;
            }

            // For "Factory`1" the tick is at 7, so Substring(0, 7) keeps "Factory".
            var tick = name.IndexOf('`');
            var arguments = type.GetGenericArguments().Select(x => x.FormatName(includeGenericArgumentNamespaces, includeGenericArgumentNamespaces));
            return (tick < 0 ? name : name.Substring(0, tick)) + "<" + string.Join(", ", arguments) + ">";
        }

        /// <summary>
        /// Generic parameters report their declaring type, so they are excluded here to keep them
        /// from being prefixed with it.
        /// </summary>
        private static string GetNestedName(Type type) => type.IsNested && !type.IsGenericParameter ? GetNestedName(type.DeclaringType) + "+" + type.Name : type.Name;
    }
}
