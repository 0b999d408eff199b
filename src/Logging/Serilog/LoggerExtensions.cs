/*
 * Extends Serilog's ILogger so that each level accepts either an ILogMessage or a callback that
 * fills a LogMessageBuilder, and adds ways to set SourceContext from a type. Every builder
 * overload follows one path. It creates a builder, lets the callback fill it, turns it into a
 * LogMessage, and passes that to the ILogMessage overload of the same level. That overload hands
 * the template and values to Serilog. Each level has these four shapes, with or without an
 * exception.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Serilog;
using Serilog.Events;
using Fentedor.Revit;

namespace Fentedor.Revit.Logging.Serilog
{
    public static class LoggerExtensions
    {
        #region --== Debug ==--

        /// <summary>
        /// The values array goes in as Serilog's params property values, so the values bind to the
        /// template's placeholders in order.
        /// </summary>
        public static void Debug(this ILogger logger, ILogMessage msg)
        {
            logger.Debug(msg.Template, msg.Values);
        }


        /// <summary>
        /// The callback runs every time, even when Debug is disabled, because the message is built
        /// before Serilog checks the level.
        /// </summary>
        public static void Debug(this ILogger logger, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            // A LogMessage is neither a string nor an exception, so this call resolves to the
            // ILogMessage extension above, not to an ILogger method.
            logger.Debug(builder.ToLogMessage());
        }


        public static void Debug(this ILogger logger, Exception exception, ILogMessage msg)
        {
            // The exception is attached to the event separately from the template and its values.
            logger.Debug(exception, msg.Template, msg.Values);
        }


        public static void Debug(this ILogger logger, Exception exception, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            logger.Debug(exception, builder.ToLogMessage());
        }
        #endregion


        #region --== Error ==--

        public static void Error(this ILogger logger, ILogMessage msg)
        {
            // Same as the Debug form, at Error level.
            logger.Error(msg.Template, msg.Values);
        }


        public static void Error(this ILogger logger, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            // Resolves to the Error ILogMessage overload, just as the Debug builder form does.
            logger.Error(builder.ToLogMessage());
        }


        public static void Error(this ILogger logger, Exception exception, ILogMessage msg)
        {
            // The exception rides on the event; the template and values pass through unchanged.
            logger.Error(exception, msg.Template, msg.Values);
        }


        public static void Error(this ILogger logger, Exception exception, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            logger.Error(exception, builder.ToLogMessage());
        }
        #endregion


        #region --== Fatal ==--

        public static void Fatal(this ILogger logger, ILogMessage msg)
        {
            // The Fatal forms mirror the Debug ones at Fatal level.
            logger.Fatal(msg.Template, msg.Values);
        }


        public static void Fatal(this ILogger logger, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            // The builder is filled and converted before logging, whatever the minimum level is.
            logger.Fatal(builder.ToLogMessage());
        }


        public static void Fatal(this ILogger logger, Exception exception, ILogMessage msg)
        {
            logger.Fatal(exception, msg.Template, msg.Values);
        }


        public static void Fatal(this ILogger logger, Exception exception, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            logger.Fatal(exception, builder.ToLogMessage());
        }
        #endregion


        #region --== ForContext ==--

        /// <summary>
        /// Sets the SourceContext property to FormatName's rendering of the type, instead of the
        /// full name that Serilog's ForContext(Type) would use.
        /// </summary>
        public static ILogger ForContextEx(this ILogger logger, Type type)
        {
            return logger.ForContext("SourceContext", type.FormatName(true, true));
        }


        public static ILogger ForContextEx<T>(this ILogger logger)
        {
            // Shorthand that passes typeof(T) to the Type overload.
            return logger.ForContextEx(typeof(T));
        }


        public static ILogger ForCurrentClassContext(this ILogger logger)
        {
            // Frame 1 is the method that called ForCurrentClassContext, so the context becomes
            // that method's declaring type.
            return logger.ForContextEx(new StackFrame(1).GetMethod().DeclaringType);
        }
        #endregion


        #region --== Information ==--

        public static void Information(this ILogger logger, ILogMessage msg)
        {
            // The Information forms mirror the Debug ones at Information level.
            logger.Information(msg.Template, msg.Values);
        }


        public static void Information(this ILogger logger, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            logger.Information(builder.ToLogMessage());
        }


        public static void Information(this ILogger logger, Exception exception, ILogMessage msg)
        {
            // The exception is attached to the Information event unchanged.
            logger.Information(exception, msg.Template, msg.Values);
        }


        public static void Information(this ILogger logger, Exception exception, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            logger.Information(exception, builder.ToLogMessage());
        }
        #endregion


        #region --== Verbose ==--

        public static void Verbose(this ILogger logger, ILogMessage msg)
        {
            // The Verbose forms mirror the Debug ones at the lowest level.
            logger.Verbose(msg.Template, msg.Values);
        }


        public static void Verbose(this ILogger logger, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            logger.Verbose(builder.ToLogMessage());
        }


        public static void Verbose(this ILogger logger, Exception exception, ILogMessage msg)
        {
            logger.Verbose(exception, msg.Template, msg.Values);
        }


        public static void Verbose(this ILogger logger, Exception exception, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            logger.Verbose(exception, builder.ToLogMessage());
        }
        #endregion


        #region --== Warning ==--

        public static void Warning(this ILogger logger, ILogMessage msg)
        {
            // The Warning forms mirror the Debug ones at Warning level.
            logger.Warning(msg.Template, msg.Values);
        }


        public static void Warning(this ILogger logger, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            logger.Warning(builder.ToLogMessage());
        }


        public static void Warning(this ILogger logger, Exception exception, ILogMessage msg)
        {
            logger.Warning(exception, msg.Template, msg.Values);
        }


        public static void Warning(this ILogger logger, Exception exception, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            logger.Warning(exception, builder.ToLogMessage());
        }
        #endregion


        #region --== Write ==--

        /// <summary>
        /// Takes the level as an argument for callers that choose it at run time;
        /// LogEventLevel.Warning behaves like the Warning overload.
        /// </summary>
        public static void Write(this ILogger logger, LogEventLevel level, ILogMessage msg)
        {
            logger.Write(level, msg.Template, msg.Values);
        }


        public static void Write(this ILogger logger, LogEventLevel level, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            // Resolves to the ILogMessage Write overload above, keeping the level that was passed
            // in.
            logger.Write(level, builder.ToLogMessage());
        }


        public static void Write(this ILogger logger, LogEventLevel level, Exception exception, ILogMessage msg)
        {
            // Level, exception, template and values all go to Serilog's Write in one call.
            logger.Write(level, exception, msg.Template, msg.Values);
        }


        public static void Write(this ILogger logger, LogEventLevel level, Exception exception, Action<LogMessageBuilder> builderAction)
        {
            var builder = new LogMessageBuilder();
            builderAction(builder);
            logger.Write(level, exception, builder.ToLogMessage());
        }
        #endregion
    }
}
