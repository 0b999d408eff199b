/*
 * Builds a model object of type TSystem from one data record. Transform creates an empty instance
 * through the new() constraint and hands it to the subclass's UpdateSystem, which fills it using
 * the protected parsing helpers.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public abstract class FentedorDataTransformer<TData, TSystem> : IFentedorDataTransformer<TData, TSystem> where TSystem : new()
    {
        protected abstract void UpdateSystem(TSystem system, TData data);

        public TSystem Transform(TData data)
        {
            var system = new TSystem();
            UpdateSystem(system, data);
            return system;
        }

        protected int? ParseNullableInt(string value)
        {
            return ParseNullable(value, int.Parse);
        }

        protected string ParseString(string value)
        {
            return value.AsNullIfNA();
        }

        /// <summary>
        /// Returns null when IsNullOrWhiteSpaceOrNA holds for the text. Any other text goes to the
        /// parser and its exceptions propagate: with int.Parse, "12" gives 12 but "12a" throws
        /// FormatException.
        /// </summary>
        protected T? ParseNullable<T>(string value, Func<string, T> parser) where T : struct
        {
            if (value.IsNullOrWhiteSpaceOrNA())
            {
                return null;
            }
            return parser(value);
        }
    }
}
