/*
 * Fans each Serilog event out to a set of sinks, so several sinks can be attached or detached
 * behind one ILogEventSink.
 */
using System;
using System.Collections.Generic;
using Serilog.Core;
using Serilog.Debugging;
using Serilog.Events;

namespace Fentedor.Revit.Logging.Serilog
{
    public class CompositeEventSink : ILogEventSink
    {
        private readonly HashSet<ILogEventSink> sinks;

        public CompositeEventSink()
        {
            // The HashSet ignores a second Add of an equal sink and gives no fixed emit order.
            sinks = new HashSet<ILogEventSink>();
        }


        public void Add(ILogEventSink sink)
        {
            sinks.Add(sink);
        }


        #region ILogEventSink

        public void Emit(LogEvent logEvent)
        {
            foreach (var sink in sinks)
            {
                try
                {
                    sink.Emit(logEvent);
                }
                catch (Exception ex)
                {
                    // A failing sink is reported to Serilog's SelfLog and the loop continues, so
                    // its exception neither reaches the caller nor skips the other sinks.
                    SelfLog.WriteLine("Caught exception while emitting to sink {0}: {1}", sink, ex);
                }
            }
        }

        #endregion


        public void Remove(ILogEventSink sink)
        {
            sinks.Remove(sink);
        }
    }
}
