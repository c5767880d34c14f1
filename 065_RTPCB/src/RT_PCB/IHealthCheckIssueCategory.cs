/*
 * Exposes one health-check category: its identity and how many issues it holds.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHealthCheckIssueCategory
    {
        RT_PCB.THealthCheckId GetState_Identity();

        int GetState_IssuesCount();
    }
}
