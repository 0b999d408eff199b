/*
 * Puts an assembly-resolve handler at the front of an AppDomain's handler chain so it runs before
 * handlers already attached. When the private delegate field can't be found or holds no handlers,
 * it falls back to plain subscription.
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
            Type domainType = appDomain.GetType();

            // The event's backing delegate is looked up by reflection under two private field
            // names; the first name found wins.
            FieldInfo resolveField = domainType.GetField("AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Instance);

            if (resolveField == null)
            {
                resolveField = domainType.GetField("_AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Instance);
            }

            // Without the field, plain subscription is all that is possible, so the handler runs
            // after any existing ones.
            if (resolveField == null)
            {
                appDomain.AssemblyResolve += handler;

                return;
            }

            // A null value means no handlers yet, so plain subscription already puts this one
            // first.
            if (!(resolveField.GetValue(appDomain) is ResolveEventHandler previousEvents))
            {
                appDomain.AssemblyResolve += handler;

                return;
            }

            Delegate[] invocationList = previousEvents.GetInvocationList();

            ResolveEventHandler newEvents = handler;

            List<Delegate> combinedList = new List<Delegate>(invocationList);

            // For example, an existing chain [A, B] becomes [handler, A, B].
            combinedList.Insert(0, newEvents);

            Delegate newCombinedEvents = Delegate.Combine(combinedList.ToArray());

            // Writing the field replaces the whole chain directly, without going through the
            // event's add accessor.
            resolveField.SetValue(appDomain, newCombinedEvents);
        }
    }
}
