
namespace Melnotro.Vcs.SVN.Unicode.Enums
{
    /// <summary>
    /// The results the SVN provider's project answers the host with, as the host's source control
    /// codes: done, cancelled, failed, or not performed.
    /// </summary>
    public enum ErrorCodeEnum
    {
        VSTAT_OK = RT_VcsInterfaces.Consts.SCC_OK,
        VERR_CANCEL = RT_VcsInterfaces.Consts.SCC_I_OPERATIONCANCELED,
        VERR_ERROR = RT_VcsInterfaces.Consts.SCC_E_NONSPECIFICERROR,
        VERR_PROCESSING = RT_VcsInterfaces.Consts.SCC_E_OPNOTPERFORMED
    }
}
