/*
 * Builds IProcessWrapper objects, each wrapping one Process configured with the given start info.
 * Callers start the process, wait for it to exit and then read its exit code, in that order.
 * Dispose releases the wrapped Process.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Workflow.Util.Utilities;
using System.Diagnostics;

namespace Workflow.EDA.Wrappers
{
    /// <summary>
    /// Factory for building ProcessWrapper instances
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ProcessWrapperFactory : IProcessWrapperFactory
    {
        /// <inheritdoc/>
        public IProcessWrapper GetProcessWrapper(ProcessStartInfo startInfo)
        {
            return new ProcessWrapper(startInfo);
        }

        private class ProcessWrapper : IProcessWrapper, IDisposable
        {
            private readonly Process process;

            public ProcessWrapper(ProcessStartInfo startInfo)
            {
                process = new Process { StartInfo = startInfo };
            }

            /// <inheritdoc/>
            public bool Start()
            {
                return process.Start();
            }

            /// <inheritdoc/>
            public void WaitForExit()
            {
                process.WaitForExit();
            }

            /// <inheritdoc/>
            public int GetExitCode()
            {
                // Process.ExitCode throws if the process was never started or has not exited yet,
                // so WaitForExit must come first.
                return process.ExitCode;
            }

            /// <inheritdoc/>
            public void Dispose()
            {
                process?.Dispose();
            }
        }
    }
}
