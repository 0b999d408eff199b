using System;
using System.Reflection;

namespace Fentedor.Revit
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Strips the wrappers that tasks and reflection put around an exception: an aggregate
        /// with a single inner exception, and a target invocation exception, give way to the
        /// exception inside.
        /// </summary>
        public static Exception Trim(this Exception exception)
        {
            while (true)
            {
                if (exception is AggregateException aggregate)
                {
                    aggregate = aggregate.Flatten();
                    if (aggregate.InnerExceptions.Count != 1)
                    {
                        return aggregate;
                    }

                    exception = aggregate.InnerExceptions[0];
                }
                else if (exception is TargetInvocationException && exception.InnerException != null)
                {
                    exception = exception.InnerException;
                }
                else
                {
                    return exception;
                }
            }
        }
    }
}
