using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.UI.Extensions;

public static class DeviceTypeExtensions
{
    /// <summary>
    /// True for every VRM variant, including transient and buck-boost.
    /// </summary>
    public static bool IsVRMDevice(this DeviceType type) 
    {
        if (type == DeviceType.VRM || type == DeviceType.VRMTransient || type == DeviceType.VRMBuckBoost)
        {
            return true;
        }

        return false;
    }
}
