/*
 * Checks how the operation that adds selected systems to a project drives its tasks and reports on
 * them. Recording tasks and one reporter type all append to a single shared list, so each test
 * reads off the exact interleaving of status pushes, progress reports, task runs and status pops.
 * One test checks the full sequence for three tasks. The other cancels during the first task and
 * checks that the second never runs and that the pushed status is still popped.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Fentedor.Revit.SystemSelectors;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.Web.Select;
using Serilog.Core;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// The real AddSystemToProjectTask cannot run under Mono (its Dispatcher.Invoke&lt;TResult&gt; is missing
    /// from Mono's WindowsBase), so the tasks here only record their turn.
    /// </summary>
    public class AddSystemsToProjectOperationTests
    {
        [Fact]
        public async Task RunsItsTasksInOrderReportingEachOne()
        {
            var log = new List<string>();
            var operation = new AddSystemsToProjectOperation(Logger.None);
            // AddTask is passed as a method group, so the tasks are queued in array order A, B, C,
            // which is the order the expected log requires.
            Array.ForEach(new[] { new RecordingTask("A", log), new RecordingTask("B", log), new RecordingTask("C", log) }, operation.AddTask);

            // The same kind of reporter serves as both status and progress reporter and writes
            // into the same log, so the order across the two reporters is checked too.
            await operation.ExecuteAsync(new Reporter(log), new Reporter(log), CancellationToken.None);

            // For task i of n the operation pushes a status naming i, n and the system code,
            // reports progress i-1 of n before the run, and pops afterwards; a last report of 3/3
            // follows the loop. No "progress ?" or single-value entries are expected, so those
            // reports must not occur.
            Assert.Equal(new[]
            {
                "status Adding system 1 of 3 to project (A)", "progress 0/3", "run A", "pop",
                "status Adding system 2 of 3 to project (B)", "progress 1/3", "run B", "pop",
                "status Adding system 3 of 3 to project (C)", "progress 2/3", "run C", "pop",
                "progress 3/3",
            }, log);
        }

        [Fact]
        public async Task CancellationStopsTheRemainingTasksAndIsRethrown()
        {
            var log = new List<string>();
            using var cancellation = new CancellationTokenSource();
            var operation = new AddSystemsToProjectOperation(Logger.None);
            operation.AddTask(new RecordingTask("A", log, cancellation));
            operation.AddTask(new RecordingTask("B", log));

            // ThrowsAnyAsync also accepts types derived from OperationCanceledException, such as
            // TaskCanceledException.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => operation.ExecuteAsync(new Reporter(log), new Reporter(log), cancellation.Token));

            Assert.DoesNotContain("run B", log);
            // The last entry being "pop" shows that the status pushed for A is popped even though
            // A threw, and that no closing progress report follows.
            Assert.Equal("pop", log[log.Count - 1]);
        }

        private class RecordingTask : IAddSystemToProjectTask
        {
            private readonly List<string> log;
            private readonly CancellationTokenSource cancelWhileRunning;

            public RecordingTask(string code, List<string> log, CancellationTokenSource cancelWhileRunning = null)
            {
                System = new SelectSystemDetailData { System = new SelectSystemData { SystemCode = code } };
                this.log = log;
                this.cancelWhileRunning = cancelWhileRunning;
            }

            public AddSystemToProjectTaskResult? Result => null;

            public ISelectSystemDetailData System { get; }

            public Task ExecuteAsync(CancellationToken cancellationToken)
            {
                log.Add("run " + System.SystemCode);
                // Cancelling before the check makes the cancellation arise while this task is
                // running, not before the operation starts.
                cancelWhileRunning?.Cancel();
                cancellationToken.ThrowIfCancellationRequested();
                return Task.CompletedTask;
            }
        }

        private class Reporter : IStatusReporter, IProgressReporter
        {
            private readonly List<string> log;

            public Reporter(List<string> log) => this.log = log;

            public void PopStatus() => log.Add("pop");
            public void PushStatus(string status) => log.Add("status " + status);
            public void ReportProgress(double value) => log.Add($"progress {value}");
            public void ReportProgress(double value, double max) => log.Add($"progress {value}/{max}");
            /// <summary>
            /// This writes the same text as the two-argument overload and ignores min, so the
            /// expected "progress 0/3" holds whichever ranged overload the operation calls.
            /// </summary>
            public void ReportProgress(double value, double min, double max) => log.Add($"progress {value}/{max}");
            public void ReportProgressIndeterminate() => log.Add("progress ?");
        }
    }
}
