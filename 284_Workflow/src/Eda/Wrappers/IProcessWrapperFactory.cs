/*
 * Builds an IProcessWrapper from ProcessStartInfo; EdaCli starts its tool through it.
 */
using System.Diagnostics;

namespace Workflow.EDA.Wrappers
{
    public interface IProcessWrapperFactory
    {
        IProcessWrapper GetProcessWrapper(ProcessStartInfo startInfo);
    }
}
