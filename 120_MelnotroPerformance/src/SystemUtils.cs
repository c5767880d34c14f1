/*
 * Static helpers for inspecting Windows processes, threads, modules and the file system, mostly
 * thin layers over Win32 calls through the WinAPI wrappers and System.Diagnostics. A lookup cache
 * maps process ids to Process objects and keeps them until RefreshProcesses clears it.
 * CheckProcess validates a target process against the current process id, which is captured once
 * at type initialization.
 */
using Melnotro.Performance.WinAPI;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using DXP;
using System.Text;

namespace Melnotro.Performance
{
    public static class SystemUtils
    {
        static readonly int currentProcessId;
        /// <summary>
        /// Filled by GetProcessById. Entries stay until RefreshProcesses, so a cached Process
        /// object can be returned after the real process has ended.
        /// </summary>
        static Dictionary<int, Process> processByIdDict = new Dictionary<int, Process>();

        static SystemUtils()
        {
            currentProcessId = Process.GetCurrentProcess().Id;
        }

        public static bool IsNativeImageModule(string moduleName)
        {
            // Case-insensitive suffix test; null, empty or blank names give false.
            return !string.IsNullOrWhiteSpace(moduleName) && moduleName.ToLowerInvariant().EndsWith(".ni.dll");
        }

        public static Process GetProcessByName(string processName)
        {
            processName = processName.ToLowerInvariant();
            string nameOnly = Path.GetFileNameWithoutExtension(processName).ToLowerInvariant();

            // For an existing rooted path such as C:\Tools\App.exe, both the process name "app"
            // and the main module path must match. Otherwise only the name is compared, and the
            // first match wins.
            if (Path.IsPathRooted(processName) && File.Exists(processName))
            {
                // Find process by full name
                return Process.GetProcesses().FirstOrDefault(proc => proc.ProcessName.ToLowerInvariant() == nameOnly && proc.MainModule.FileName.ToLowerInvariant() == processName);
            }
            // Find process with the matching name
            return Process.GetProcesses().FirstOrDefault(proc => proc.ProcessName.ToLowerInvariant() == nameOnly);
        }

        public static void RefreshProcesses()
        {
            processByIdDict.Clear();
        }

        public static Process GetProcessById(int processId)
        {
            // A cache hit returns without enumerating processes. A miss scans all processes and
            // caches the result, while an unknown id returns null and caches nothing.
            if (!processByIdDict.TryGetValue(processId, out var process))
            {
                process = null;
            }

            if (process == null)
            {
                process = Process.GetProcesses().FirstOrDefault(proc => proc.Id == processId);
            }

            if (process != null)
            {
                processByIdDict[process.Id] = process;
            }

            return process;
        }

        public static int GetCurrentThreadOsId()
        {
            // Returns the OS thread id, the same id ProcessThread.Id reports, so the result can be
            // passed to FindOsThreadById.
            var threadId = AppDomain.GetCurrentThreadId();
            return threadId;
        }

        public static ProcessThread FindOsThreadById(int threadId)
        {
            // Linear scan of the current process only; returns null if no thread has that id.
            foreach (ProcessThread thread in Process.GetCurrentProcess().Threads)
            {
                if (thread.Id == threadId)
                {
                    return thread;
                }
            }
            return null;
        }

        public static int GetProcessUIThreadId(Process process)
        {
            if (process.MainWindowHandle == IntPtr.Zero)
            {
                throw new Exception($"Cannot get UI thread for process {process.Id} as it does not have a window");
            }
            // The window's owner is checked against the process, so a handle that belongs to
            // another process is rejected.
            var windowThreadId = User32.GetWindowThreadProcessId(process.MainWindowHandle, out var windowOwnerProcessId);
            if (windowOwnerProcessId != process.Id)
            {
                throw new Exception($"Cannot get UI thread for process {process.Id}. Invalid window handle.");
            }

            return (int)windowThreadId;
        }

        public static ProcessorType GetProcessorType()
        {
            SYSTEM_INFO info = new SYSTEM_INFO();
            // The native variant reports the machine's architecture even when this process runs
            // under WOW64.
            Kernel32.GetNativeSystemInfo(out info);

            switch (info.ProcessorArchitecture)
            {
                case 0: return ProcessorType.I386;
                case 9: return ProcessorType.AMD64;
                case 5: return ProcessorType.ARM;
                case 18: return ProcessorType.ARM64;
                default: return ProcessorType.Unknown;
            }
        }

        public static bool IsWow64(nint hProcess)
        {
            bool isWow64 = false;
            // The call's result is not checked, so a failed call leaves the preset false.
            Kernel32.IsWow64Process(hProcess, ref isWow64);
            return isWow64;
        }

        public static bool Is64Bit(this Process process)
        {
            if (!Environment.Is64BitOperatingSystem)
            {
                return false;
            }

            // On a 64-bit OS a process is 64-bit unless it runs under WOW64.
            return !IsWow64(process.Handle);
        }

        public static List<LoadedModuleInfo> GetModules(nint hProcess)
        {
            var sw = Stopwatch.StartNew();
            var modules = new List<LoadedModuleInfo>();

            var moduleHandles = GetModuleHandles(hProcess);
            foreach (var moduleHandle in moduleHandles)
            {
                modules.Add(GetModuleInfoByHandle(hProcess, moduleHandle));
            }

            sw.Stop();
            return modules;
        }

        public static LoadedModuleInfo GetModuleInfoByHandle(nint hProcess, nint hModule)
        {
            var mi = new LoadedModuleInfo();
            mi.Handle = hModule;

            // If module information cannot be read, only Handle is filled in and the other fields
            // keep their defaults.
            if (Psapi.GetModuleInformation(hProcess, hModule, out var lpmodinfo, (uint)Marshal.SizeOf(typeof(MODULE_INFO))))
            {
                var fileName = new StringBuilder(512);
                // The file path is taken from whatever the call wrote into this 512-character
                // buffer.
                Psapi.GetModuleFileNameExW(hProcess, hModule, fileName, (uint)fileName.Capacity);

                mi.BaseAddress = lpmodinfo.lpBaseOfDll;
                mi.SizeOfImage = lpmodinfo.SizeOfImage;
                mi.FilePath = fileName.ToString();
            }
            return mi;
        }

        public static List<nint> GetModuleHandles(nint hProcess)
        {
            List<nint> handles = new List<nint>();
            // Room for 1024 module handles, which is 8192 bytes in a 64-bit process and 4096 in a
            // 32-bit one.
            int domainSize = IntPtr.Size * 1024;

            nint hModules = Marshal.AllocHGlobal(domainSize);

            try
            {
                // Get the array containing the module information.
                if (!Psapi.EnumProcessModulesEx(hProcess, hModules, (uint)domainSize, out uint lpcbNeededOut, ListModules.All))
                {
                    // Failure yields an empty list, and the finally block still frees the buffer.
                    return handles;
                }

                // The byte count the call reports as needed can exceed the buffer, so it is
                // clamped. For example, 800 bytes needed in a 64-bit process gives 100 handles,
                // and at most 1024 handles are read.
                int numberOfModules = Math.Min((int)lpcbNeededOut, domainSize) / IntPtr.Size;
                int offset = 0;
                handles.Capacity = numberOfModules;
                for (int i = 0; i < numberOfModules; i++)
                {
                    nint hModule = Marshal.ReadIntPtr(hModules, offset);
                    handles.Add(hModule);
                    offset += IntPtr.Size;
                }
            }
            finally
            {
                Marshal.FreeHGlobal(hModules);
            }
            return handles;
        }

        public static void CreateConsole()
        {
            uint ATTACH_PARENT_PROCESS = 0xffffffff;
            // Attaching to the parent process's console is tried first, and a new console is
            // allocated only if that fails.
            if (Kernel32.AttachConsole(ATTACH_PARENT_PROCESS) == 0)
            {
                Kernel32.AllocConsole();
            }
        }

        public static void CheckProcess(IProcessInfo? process)
        {
            if (process == null)
            {
                throw new Exception("Target process not set");
            }

            // The current process is accepted before the exit check, since it is running by
            // definition.
            if (process.Id == currentProcessId)
            {
                return;
            }

            // A signalled process wait handle means the process has exited.
            if (process.WaitHandle.WaitOne(0))
            {
                throw new ProcessFinishedException(process.Id);
            }

            // Ids 0 and 4 are rejected as system processes.
            if (process.Id == 0 || process.Id == 4)
            {
                throw new Exception($"Invalid or system process ID{process.Id}");
            }
        }


        public static long GetFileSize(string filename)
        {
            FileInfo info = new FileInfo(filename);
            return info.Length;
        }

        public static bool IsDirectoryEmpty(string path)
        {
            DirectoryInfo info = new DirectoryInfo(path);
            // A missing directory counts as empty.
            return !info.Exists || !info.EnumerateFileSystemInfos().Any();
        }

        public static void EmptyDirectory(string path, bool ignoreIoExceptions = false)
        {
            DirectoryInfo info = new DirectoryInfo(path);

            // Files are deleted first, then each subdirectory recursively, and the directory
            // itself is kept. Only IOException can be ignored; other errors always propagate.
            foreach (FileInfo file in info.EnumerateFiles())
            {
                try
                {
                    file.Delete();
                }
                catch (IOException)
                {
                    if (!ignoreIoExceptions)
                    {
                        throw;
                    }
                }
            }

            foreach (DirectoryInfo subDirectory in info.EnumerateDirectories())
            {
                try
                {
                    subDirectory.Delete(true);
                }
                catch (IOException)
                {
                    if (!ignoreIoExceptions)
                    {
                        throw;
                    }
                }
            }
        }

        public static bool IsThreadForeground(Int32 threadId)
        {
            nint fgWindow = User32.GetForegroundWindow();
            if (fgWindow == IntPtr.Zero)
            {
                return false;
            }
            uint dummy;
            // True only when the thread that created the foreground window has the given id.
            var threadOwnsWindow = (int)User32.GetWindowThreadProcessId(fgWindow, out dummy) == threadId;
            return threadOwnsWindow;
        }

        public static bool IsRunningInNetCore()
        {
            return DXP.Utils.CurrentDotNetRuntime == DotNetRuntime.NetCore;
        }
    }
}
