/*
 * Process handle: EdaCli.Run calls Start, WaitForExit, GetExitCode, then disposes it.
 */
using System;

namespace Workflow.EDA.Wrappers
{
    public interface IProcessWrapper : IDisposable
    {
        bool Start();
        void WaitForExit();
        int GetExitCode();
    }
}
