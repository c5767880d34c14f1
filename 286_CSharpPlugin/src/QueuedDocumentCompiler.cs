using RT_Interfaces;
using RT_Workspace;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

namespace CSharpPlugin
{
    /// <summary>
    /// Queues document compilation to be run on UI thread after specified delay.
    /// Only one item is processed at a time to reduce memory stress.
    /// </summary>
    public class QueuedDocumentCompiler
    {
        private readonly ConcurrentQueue<string> queue = new();
        private readonly Timer timer;
        private readonly int delay;
        private volatile bool isActive;

        public QueuedDocumentCompiler(int delay)
        {
            // Captures the constructing thread's SynchronizationContext, so the compiler must be
            // created on the UI thread; if that context is null, nothing is ever compiled.
            timer = new Timer(CompilePostModification, SynchronizationContext.Current, Timeout.Infinite, Timeout.Infinite);
            this.delay = delay;
        }

        public void Execute(string fileName)
        {
            // Contains scans the whole queue; a file already waiting is not queued twice.
            if (!queue.Contains(fileName))
            {
                queue.Enqueue(fileName);
            }

            // Start processing of the queue, if it wasn't yet
            if (queue.TryPeek(out string _) && !isActive)
            {
                isActive = true;
                // A due time of 0 fires on a pool thread right away, and the period is disabled,
                // so each tick schedules the next one.
                timer.Change(dueTime: 0, Timeout.Infinite);
            }
        }

        private void CompilePostModification(object state)
        {
            // Each tick posts one file to the context and then waits for the delay; an empty queue
            // ends the run and clears isActive.
            if (queue.TryDequeue(out string fileName))
            {
                if (state is SynchronizationContext context)
                {
                    context.Post(_ => CompileDocument(fileName), null);
                }

                // Start compilation of the next file after a delay
                timer.Change(dueTime: delay, Timeout.Infinite);
            }
            else
            {
                isActive = false;
            }
        }

        private void CompileDocument(object path)
        {
            IDocument doc = EDP.GlobalVars.EDPWorkspace.DM_GetDocumentFromPath(path as string);
            // Documents not found in the workspace, or not belonging to a project, are skipped.
            if (doc?.DM_Project() != null)
            {
                doc.DM_Compile();
            }
        }
    }
}
