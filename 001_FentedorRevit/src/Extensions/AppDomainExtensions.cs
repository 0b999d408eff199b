/*
 * Puts a resolve handler at the front of an AppDomain's AssemblyResolve invocation list, so it
 * runs before handlers already subscribed, by reading and rewriting the event's private backing
 * field through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Fentedor.Revit.Extensions
{
    internal static class AppDomainExtensions
    {
        public static void InsertAssemblyResolveEventHandler(this AppDomain appDomain, ResolveEventHandler handler)
        {
            var type = appDomain.GetType();
            // Two possible backing field names are tried in turn; if neither is found,
            // eventDelegate stays null and the handler is appended normally.
            var field = type.GetField("AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Instance);

            if (field == null)
            {
                field = type.GetField("_AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Instance);
            }

            var eventDelegate = field != null ? field.GetValue(appDomain) as ResolveEventHandler : null;

            if (eventDelegate == null)
            {
                appDomain.AssemblyResolve += handler;
            }
            else
            {
                var items = eventDelegate.GetInvocationList();
                var item = handler;
                var itemsList = new List<Delegate>(items);
                // Index 0 puts the new handler first, and Combine keeps array order: [A, B]
                // becomes handler, A, B.
                itemsList.Insert(0, item);
                var newEventDelegate = Delegate.Combine(itemsList.ToArray());
                field.SetValue(appDomain, newEventDelegate);
            }
        }
    }
}
