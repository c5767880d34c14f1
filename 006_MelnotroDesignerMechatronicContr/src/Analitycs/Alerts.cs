/*
 * Compile-time string ids for alerts, grouped by direction (pull download or push upload) and by
 * Long or Big. Because they are const, each value is copied into every calling assembly at build
 * time, so changing one means rebuilding those callers.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.Analitycs;

public static class Alerts
{
    public const string MCADPullDownloadLong = "CoDesigner.MCAD.Alert.Pull.Download.Long";
    public const string MCADPushUploadLong = "CoDesigner.MCAD.Alert.Push.Upload.Long";
    public const string ECADPullDownloadLong = "CoDesigner.MCAD.Alert.Pull.Download.Long";
    public const string ECADPushUploadLong = "CoDesigner.MCAD.Alert.Push.Upload.Long";
    public const string MCADPullDownloadBig = "CoDesigner.MCAD.Alert.Pull.Download.Big";
    public const string MCADPushUploadBig = "CoDesigner.MCAD.Alert.Push.Upload.Big";
    public const string ECADPullDownloadBig = "CoDesigner.MCAD.Alert.Pull.Download.Big";
    public const string ECADPushUploadBig = "CoDesigner.MCAD.Alert.Push.Upload.Big";
}
