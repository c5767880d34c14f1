/*
 * String key names whose values equal their own identifiers because they come from nameof; for
 * example, TimeStamp holds "TimeStamp".
 */
namespace Melnotro.Performance;

/// <summary>
/// Renaming a constant also changes the string it produces, and with it any key built from that
/// constant.
/// </summary>
public static class ParameterNames
{
    public const string ProductName = nameof(ProductName);
    public const string ProductVersion = nameof(ProductVersion);
    public const string InstanceId = nameof(InstanceId);
    public const string MachineId = nameof(MachineId);
    public const string AnalyticsMonitorUserId = nameof(AnalyticsMonitorUserId);
    public const string TimeStamp = nameof(TimeStamp);
    public const string CallstackIndex = nameof(CallstackIndex);
    public const string ComputerName = nameof(ComputerName);
    public const string UserName = nameof(UserName);
    public const string WindowsVersionString = nameof(WindowsVersionString);
    public const string WindowsMinorVersion = nameof(WindowsMinorVersion);
    public const string WindowsMajorVersion = nameof(WindowsMajorVersion);
    public const string TotalPhysicalMemory = nameof(TotalPhysicalMemory);
    public const string FreePhysicalMemory = nameof(FreePhysicalMemory);
    public const string TotalDiskSpace = nameof(TotalDiskSpace);
    public const string FreeDiskSpace = nameof(FreeDiskSpace);
    public const string GDIHandlesCount = nameof(GDIHandlesCount);
    public const string TargetProcess = nameof(TargetProcess);
    public const string Comment = nameof(Comment);
    public const string VideoControllerName = nameof(VideoControllerName);
    public const string VideoDriverVersion = nameof(VideoDriverVersion);
    public const string VideoDriverDate = nameof(VideoDriverDate);
    public const string ReportSource = nameof(ReportSource);
    public const string ThreadSuspendTime = nameof(ThreadSuspendTime);
}
