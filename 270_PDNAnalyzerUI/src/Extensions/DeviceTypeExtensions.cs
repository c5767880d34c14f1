using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.UI.Extensions;

public static class DeviceTypeExtensions
{
    /// <summary>
    /// True for every VRM variant: linear, switched-mode and switched-mode with sense.
    /// </summary>
    public static bool IsVRMDevice(this DeviceType type) 
    {
        if (type == DeviceType.LinearVoltageRegulator || type == DeviceType.SMPSVoltageRegulator || type == DeviceType.SMPSSenseVoltageRegulator)
        {
            return true;
        }

        return false;
    }
}
