using System;
using System.Diagnostics;
using System.Threading;
using Melnotro.Performance.WinAPI;

namespace Melnotro.Performance.StackWalk
{
    /// <summary>
    /// A process whose stacks are walked. The handle belongs to the Process object, which the
    /// caller keeps alive; WaitHandle is signalled once the process has exited.
    /// </summary>
    internal sealed class ProcessInfo : IProcessInfo
    {
        public ProcessInfo(Process process)
        {
            Id = process.Id;
            Handle = process.Handle;
            WaitHandle = new WaitHandleWrapper(Handle);

            var wow64 = false;
            Is64Bit = Environment.Is64BitOperatingSystem && !(Kernel32.IsWow64Process(Handle, ref wow64) && wow64);
        }

        public int Id { get; }
        public nint Handle { get; }
        public WaitHandle WaitHandle { get; }
        public bool Is64Bit { get; }
    }
}
