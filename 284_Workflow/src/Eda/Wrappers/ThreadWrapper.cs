/*
 * Blocks the calling thread for the given timeout through Thread.Sleep, exposed via the
 * IThreadWrapper interface.
 */
using System;
using Workflow.Util.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace Workflow.EDA.Wrappers
{
    [ExcludeFromCodeCoverage]
    public class ThreadWrapper : IThreadWrapper
    {
        public void Sleep(TimeSpan timeout)
        {
            System.Threading.Thread.Sleep(timeout);
        }
    }
}
