/*
 * Identifies a process by id and native handle, with a wait handle and bitness.
 */
using System.Threading;

namespace Melnotro.Performance;

public interface IProcessInfo {
    int Id { get; }
    nint Handle { get; }

    WaitHandle WaitHandle { get; }
    bool Is64Bit { get; }
}
