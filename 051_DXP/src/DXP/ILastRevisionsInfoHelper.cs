using RT_VcsInterfaces;

namespace DXP
{
    /// <summary>
    /// Calls on a file's last revision information given as an argument.
    /// </summary>
    public static class ILastRevisionsInfoHelper
    {
        public static TVCSStatusSet GetVCSStatus(ILastRevisionsInfo info) => info.GetVCSStatus();
    }
}
