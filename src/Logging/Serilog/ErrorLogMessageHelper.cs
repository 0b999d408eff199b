/*
 * Combines the registered exception providers. Details are gathered from every detail provider,
 * while the description comes from the first description provider that supplies one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace Fentedor.Revit.Logging.Serilog
{
    public class ErrorLogMessageHelper : IErrorLogMessageHelper
    {
        private readonly IErrorDescriptionProvider[] descriptionProviders;
        private readonly IErrorDetailProvider[] detailProviders;

        public ErrorLogMessageHelper(IEnumerable<IErrorDescriptionProvider> descriptionProviders, IEnumerable<IErrorDetailProvider> detailProviders)
        {
            // An array argument is kept as is, any other sequence is copied once with ToArray, and
            // null throws ArgumentNullException.
            this.descriptionProviders = descriptionProviders as IErrorDescriptionProvider[] ?? descriptionProviders?.ToArray() ?? throw new ArgumentNullException(nameof(descriptionProviders));
            this.detailProviders = detailProviders as IErrorDetailProvider[] ?? detailProviders?.ToArray() ?? throw new ArgumentNullException(nameof(detailProviders));
        }

        #region IErrorLogMessageHelper

        public IEnumerable<ILogMessageDetail> GetDetails(Exception ex)
        {
            // This is an iterator, so the providers run only when the result is enumerated, and
            // they run again on each enumeration.
            foreach (var provider in detailProviders)
                foreach (var detail in provider.GetDetails(ex))
                    yield return detail;
        }


        public bool TryGetDescription(Exception ex, out string description)
        {
            // Providers are asked in the order given and the first success wins, so that order
            // decides which text is used when several providers match.
            foreach (var provider in descriptionProviders)
                if (provider.TryGetDescription(ex, out description))
                    return true;

            description = null;
            return false;
        }

        #endregion
    }
}
