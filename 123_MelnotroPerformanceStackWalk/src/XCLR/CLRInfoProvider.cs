/*
 * Finds a runtime DLL path in two ways. The first builds it from the directory of this process's
 * core library, choosing the file name by runtime type, and succeeds only if that file exists. The
 * second reads the first entry of the target process's dynamic function table list and returns the
 * path of that entry's out-of-process callback DLL. Both methods return false on failure, and the
 * out path is null when a failure happens before a path is built.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Performance;
using Melnotro.Performance.WinAPI;
using IO = System.IO;
using WinAPI = Melnotro.Performance.WinAPI;

namespace Melnotro.Performance.StackWalk.XCLR
{
	internal static class CLRInfoProvider
	{
		public static bool TryGetDacDllFilePath(out string dllFilePath)
		{
			dllFilePath = null;

			// The core library's location gives the runtime directory. An empty location, as
			// happens when the assembly has no file path, makes the method fail.
			var runtimeDir = IO.Path.GetDirectoryName(typeof(int).Assembly.Location);
			if (string.IsNullOrEmpty(runtimeDir))
			{
				return false;
			}

			dllFilePath = IO.Path.Combine(runtimeDir, IsRunningInNetCore ? "mscordaccore.dll" : "mscordacwks.dll");
			return IO.File.Exists(dllFilePath);
		}

		public static bool TryGetDacDllFilePathFromProcess(IntPtr hProcess, out string dllFilePath)
		{
			dllFilePath = null;

			// The list head address from this process is read as an address in the target process.
			var functionTable = WinAPI.NtDll.RtlGetFunctionTableListHead();
			var entryPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LIST_ENTRY)));
			var entryTablePtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DYNAMIC_FUNCTION_TABLE)));
			var nameBufferPtr = Marshal.AllocHGlobal(512);
			try
			{
				uint numRead = 0;
				var status = WinAPI.NtDll.NtReadVirtualMemory(
					hProcess,
					functionTable,
					entryPtr,
					(uint)Marshal.SizeOf(typeof(LIST_ENTRY)),
						ref numRead);

				if (status != NtStatus.Success)
				{
					return false;
				}

				// Read the LIST_ENTRY
				var list = Marshal.PtrToStructure<LIST_ENTRY>(entryPtr);

				IntPtr currAddress;
				currAddress = list.Flink;

				// Only the node after the head is read. It is taken as the table whose callback
				// DLL name is wanted.
				status = WinAPI.NtDll.NtReadVirtualMemory(
					hProcess,
					currAddress, 
					entryTablePtr,
					(uint)Marshal.SizeOf(typeof(DYNAMIC_FUNCTION_TABLE)),
						ref numRead);

				if (status != NtStatus.Success)
				{
					return false;
				}
				
				var functionTableType = Marshal.PtrToStructure<DYNAMIC_FUNCTION_TABLE>(entryTablePtr);

				status = WinAPI.NtDll.NtReadVirtualMemory(
					hProcess,
					functionTableType.OutOfProcessCallbackDll,
					nameBufferPtr,
					512, 
					ref numRead);

				// A partial copy is accepted because the 512-byte read may run past readable
				// memory, while only the string up to its terminator is needed.
				if (status != NtStatus.Success && status != NtStatus.STATUS_PARTIAL_COPY)
				{
					return false;
				}

				dllFilePath = Marshal.PtrToStringUni(nameBufferPtr);
			}
			finally
			{
				Marshal.FreeHGlobal(entryPtr);
				Marshal.FreeHGlobal(entryTablePtr);
				Marshal.FreeHGlobal(nameBufferPtr);
			}

			return true;
		}

		private static bool IsRunningInNetCore => SystemUtils.IsRunningInNetCore();
	}
}
