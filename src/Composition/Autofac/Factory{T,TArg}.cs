/*
 * Adapts a one-argument delegate to IFactory<T, TArg> and passes each Create argument straight
 * through. The constructor rejects a null delegate, so Create never has to check for one.
 */
using System;
using Autofac;

namespace Fentedor.Revit.Composition.Autofac
{
    public class Factory<T, TArg> : IFactory<T, TArg>
    {
        private readonly Func<TArg, T> factoryFunc;


        public Factory(Func<TArg, T> factoryFunc)
        {
            if (factoryFunc == null)
                throw new ArgumentNullException(nameof(factoryFunc));

            this.factoryFunc = factoryFunc;
        }

        public T Create(TArg arg) => factoryFunc(arg);
    }
}
