/*
 * Adapts a delegate to IFactory<T>; each Create call runs it once, so whether results are new or
 * shared is up to the delegate.
 */
using Autofac;
using System;

namespace Fentedor.Revit.Composition.Autofac
{
    public class Factory<T> : IFactory<T>
    {
        private readonly Func<T> factoryFunc;


        public Factory(Func<T> factoryFunc)
        {
            if (factoryFunc == null)
                throw new ArgumentNullException(nameof(factoryFunc));

            this.factoryFunc = factoryFunc;
        }

        public T Create() => factoryFunc();
    }
}
