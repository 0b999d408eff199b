/*
 * Implements the two-, three- and four-argument factory interfaces by wrapping a delegate that
 * builds the object from its arguments.
 */
using System;

namespace Fentedor.Revit.Composition.Autofac
{
    public class Factory<T, TArg1, TArg2> : IFactory<T, TArg1, TArg2>
    {
        /// <summary>
        /// Set once in the constructor and checked there for null, so Create can call it without a
        /// check.
        /// </summary>
        private readonly Func<TArg1, TArg2, T> factoryFunc;

        public Factory(Func<TArg1, TArg2, T> factoryFunc)
        {
            if (factoryFunc == null)
            {
                throw new ArgumentNullException("factoryFunc");
            }

            this.factoryFunc = factoryFunc;
        }

        public T Create(TArg1 arg1, TArg2 arg2)
        {
            // Passes the arguments through unchanged and returns whatever the delegate returns,
            // including null.
            return factoryFunc(arg1, arg2);
        }
    }

    /// <summary>
    /// Same pattern as the two-argument factory, with a third argument.
    /// </summary>
    public class Factory<T, TArg1, TArg2, TArg3> : IFactory<T, TArg1, TArg2, TArg3>
    {
        private readonly Func<TArg1, TArg2, TArg3, T> factoryFunc;

        public Factory(Func<TArg1, TArg2, TArg3, T> factoryFunc)
        {
            if (factoryFunc == null)
            {
                throw new ArgumentNullException("factoryFunc");
            }

            this.factoryFunc = factoryFunc;
        }

        public T Create(TArg1 arg1, TArg2 arg2, TArg3 arg3)
        {
            return factoryFunc(arg1, arg2, arg3);
        }
    }

    /// <summary>
    /// Same pattern again, with four arguments.
    /// </summary>
    public class Factory<T, TArg1, TArg2, TArg3, TArg4> : IFactory<T, TArg1, TArg2, TArg3, TArg4>
    {
        private readonly Func<TArg1, TArg2, TArg3, TArg4, T> factoryFunc;

        public Factory(Func<TArg1, TArg2, TArg3, TArg4, T> factoryFunc)
        {
            if (factoryFunc == null)
            {
                throw new ArgumentNullException("factoryFunc");
            }

            this.factoryFunc = factoryFunc;
        }

        public T Create(TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4)
        {
            return factoryFunc(arg1, arg2, arg3, arg4);
        }
    }
}
