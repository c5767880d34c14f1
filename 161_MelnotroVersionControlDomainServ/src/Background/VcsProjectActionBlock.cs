/*
 * Queues (project, path) work for a single worker that runs the supplied action one item at a
 * time, in posting order. A case-insensitive set of pending paths makes Post ignore a path that is
 * queued but not yet started.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks.Dataflow;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.Background
{
    public class VcsProjectActionBlock
    {
        private readonly ActionBlock<Tuple<IVcsProject, string>> actionBlock;
        private readonly Action<IVcsProject, string> action;
        private readonly HashSet<string> processingPathList;

        public VcsProjectActionBlock(Action<IVcsProject, string> action)
        {
            this.action = action;
            this.processingPathList = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.actionBlock = new ActionBlock<Tuple<IVcsProject, string>>(tuple => ProcessData(tuple.Item1, tuple.Item2), new ExecutionDataflowBlockOptions
            {
                MaxDegreeOfParallelism = 1
            });
        }

        public void Post(IVcsProject project, string filePath)
        {
            if (project == null || string.IsNullOrEmpty(filePath))
            {
                return;
            }

            // Posting and recording the path inside the lock means ProcessData cannot remove the
            // path before it has been added.
            lock (this.processingPathList)
            {
                if (this.processingPathList.Contains(filePath))
                {
                    return;
                }

                this.actionBlock.Post(new Tuple<IVcsProject, string>(project, filePath));
                this.processingPathList.Add(filePath);
            }
        }

        /// <summary>
        /// The path leaves the pending set before the action runs. A request posted during a long
        /// fetch is therefore queued again and runs afterwards with fresh data.
        /// </summary>
        private void ProcessData(IVcsProject project, string filePath)
        {
            lock (this.processingPathList)
            {
                this.processingPathList.Remove(filePath);
            }

            this.action(project, filePath);
        }
    }
}
