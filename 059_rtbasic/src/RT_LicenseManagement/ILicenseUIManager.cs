using System.Runtime.InteropServices;

namespace RT_LicenseManagement
{
    /// <summary>
    /// The host's licence UI manager that the licence management frame (part 106) is made for; its
    /// members are those of the frame's repository, not written yet (README, part 106).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILicenseUIManager
    {
    }
}
