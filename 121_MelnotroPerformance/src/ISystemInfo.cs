/*
 * Declares read-only machine facts: computer and user names, Windows version, physical memory and
 * disk totals and free amounts, machine id and video adapter details. It also provides a lookup of
 * the GDI handle count for a process id.
 */
namespace Melnotro.Performance;

public interface ISystemInfo {
    string ComputerName { get; }
    string UserName { get; }

    string WindowsVersionString { get; }
    int WindowsMinorVersion { get; }
    int WindowsMajorVersion { get; }

    long TotalPhysicalMemory { get; }
    long FreePhysicalMemory { get; }
    long TotalDiskSpace { get; }
    long FreeDiskSpace { get; }

    string MachineId { get; }
    string VideoControllerName { get; }
    string VideoDriverVersion { get; }
    string VideoDriverDate { get; }

    int GetProcessGdiHandlesCount(int processId);
}
