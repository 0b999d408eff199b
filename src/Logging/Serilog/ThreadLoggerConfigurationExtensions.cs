/*
 * Lets logger setup call Enrich.WithThreadName(), which registers a new ThreadNameEnricher and
 * returns the LoggerConfiguration for further chaining.
 */
using System;
using Serilog;
using Serilog.Configuration;

namespace Fentedor.Revit.Logging.Serilog
{
    public static class ThreadLoggerConfigurationExtensions
    {
        public static LoggerConfiguration WithThreadName(this LoggerEnrichmentConfiguration enrichmentConfiguration)
        {
            if (enrichmentConfiguration == null) throw new ArgumentNullException(nameof(enrichmentConfiguration));
            return enrichmentConfiguration.With<ThreadNameEnricher>();
        }
    }
}
