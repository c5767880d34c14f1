/*
 * Declares one method that maps a TVCSStatusSet to a string.
 */
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsStatusService
    {
        string GetStatusString(TVCSStatusSet status);
    }
}
