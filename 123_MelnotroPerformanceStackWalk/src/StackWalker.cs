/*
 * Captures the call stack of one thread in another process on x64. The thread is suspended unless
 * a context is passed in, and its registers seed DbgHelp's StackWalk64. The two callbacks give
 * StackWalk64 unwind data for JIT-compiled code: they read the target's dynamic function table
 * list and call each table's out-of-process callback DLL. Addresses resolved this way are marked
 * as managed frames. After the thread is resumed, the symbol resolver can name each frame and
 * attach its module, method token and IL offset. The function table caches outlive a single
 * capture, and a lock serializes captures because the per-walk fields are shared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Melnotro.Performance;
using Melnotro.Performance.WinAPI;
using Melnotro.Performance.StackWalk.XCLR;
using WinAPI = Melnotro.Performance.WinAPI;

namespace Melnotro.Performance.StackWalk
{
	public sealed class StackWalker : IStackWalker
	{
		public IStackWalkerOptions Options { get; } = new StackWalkerOptions();

		/// <summary>
		/// The symbol resolver is only created here. It is prepared by Prepare or at the start of
		/// each capture.
		/// </summary>
		public StackWalker(int processId)
		{
			var processor = SystemUtils.GetProcessorType();
			if (processor != ProcessorType.AMD64)
			{
				throw new PlatformNotSupportedException($"Not supported processor type {processor}. Only x64 is supported by now.");
			}

			this.targetProcessInstance = Process.GetProcessById(processId);
			if (this.targetProcessInstance == null)
			{
				throw new Exception($"Process {processId} is not running");
			}

			this.targetProcess = new ProcessInfo(this.targetProcessInstance);
			this.debugSymbolsResolver = new DebugSymbolsResolver();
		}

		public string DebugPrint()
		{
			return this.debugHelper.ToString();
		}

		public void Prepare()
		{
			this.PrepareSymbolResolver();
		}

		public Task PrepareAsync()
		{
			var task = this.CreatePrepareTask();
			task.Start();
			return task;
		}

		/// <summary>
		/// The task is returned unstarted, so the caller decides when and where Prepare runs.
		/// PrepareAsync starts it at once.
		/// </summary>
		public Task CreatePrepareTask()
		{
			return new Task(() => this.Prepare());
		}

		public ICallstack GetThreadCallstack(int threadId)
		{
			return this.GetThreadCallstack(threadId, IntPtr.Zero);
		}

		/// <summary>
		/// The lock is needed because GatherCallstackForThread resets and reuses instance fields
		/// (managed address set, entry buffer, cache flags) that the DbgHelp callbacks read and
		/// write during the walk.
		/// </summary>
		public ICallstack GetThreadCallstack(int threadId, IntPtr context, bool readyToRun = false)
		{
			lock (this.callstackCaptureLock)
			{
				return this.GetThreadCallstackLocked(threadId, context, readyToRun);
			}
		}

		private ICallstack GetThreadCallstackLocked(int threadId, IntPtr context, bool readyToRun)
		{
			// Timing statistics are cleared so that DebugPrint reports only this capture.
			this.debugHelper.Clear();

			SystemUtils.CheckProcess(this.targetProcess);

			// With no context supplied, the registers come from GetThreadContext on a suspended
			// thread, and the calling thread cannot be in that state for itself.
			if (context == IntPtr.Zero && SystemUtils.GetCurrentThreadOsId() == threadId)
			{
				throw new Exception("It's not possible to get a valid context for current thread.");
			}

			var suspendThread = context == IntPtr.Zero;
			if (suspendThread && this.targetProcess.Id == Process.GetCurrentProcess().Id)
			{
				throw new Exception("Suspending thread in the current process can lead to deadlocks.");
			}

			this.PrepareSymbolResolver();
			ICallstack callstack = null;
			var wasThreadSuspended = false;

			// The thread id is cast unchecked, so a negative int wraps to a large uint instead of
			// throwing.
			var threadHandle = Kernel32.OpenThread(
				ThreadAccess.GET_CONTEXT | ThreadAccess.SUSPEND_RESUME,
				false,
				unchecked((uint)threadId));

			if (threadHandle == IntPtr.Zero)
			{
				throw new Exception($"OpenThread has failed with error {Kernel32.GetLastError()}");
			}

			// This Stopwatch runs even when internal debug info is off, so the ThreadSuspendTime
			// parameter is always recorded on the callstack.
			Stopwatch suspendTimer = null;
			try
			{
				if (suspendThread)
				{
					this.StartMeasureTime("ThreadSuspendTime");
					suspendTimer = Stopwatch.StartNew();
					Kernel32.SuspendThread(threadHandle);
					// The flag is set only after SuspendThread returns, so the finally block
					// resumes only a thread that this call actually suspended.
					wasThreadSuspended = true;
				}

				callstack = this.GatherCallstackForThread(this.targetProcess.Handle, threadId, threadHandle, context);
			}
			finally
			{
				if (wasThreadSuspended)
				{
					// The thread is resumed before symbols are collected, so the target is paused
					// only for the raw register walk.
					Kernel32.ResumeThread(threadHandle);

					suspendTimer?.Stop();
					this.EndMeasureTime("ThreadSuspendTime");

					if (callstack != null && suspendTimer != null)
					{
						callstack.Parameters.SetIntegerValue(
							"ThreadSuspendTime",
							suspendTimer.ElapsedMilliseconds);
					}
				}

				Kernel32.CloseHandle(threadHandle);
			}

			// Symbol resolution runs after the thread handle is closed and works only from the
			// captured instruction pointers.
			if (this.Options.CollectDebugSymbols)
			{
				this.CollectDebugSymbols(callstack, readyToRun);
			}

			return callstack;
		}

		private void PrepareSymbolResolver()
		{
			this.StartMeasureTime("PrepareSymbolResolver");
			this.debugSymbolsResolver.Prepare(this.targetProcess, this.Options.DebugSymbolsPath);
			this.EndMeasureTime("PrepareSymbolResolver");
		}

		/// <summary>
		/// Fills in each frame's name, managed flag, module, method token and IL offset, and
		/// gathers the distinct modules onto the callstack.
		/// </summary>
		private void CollectDebugSymbols(ICallstack callstack, bool readyToRun)
		{
			if (callstack == null)
			{
				return;
			}

			this.StartMeasureTime("SymbolFromAddress");

			// Requests symbols for all frames.
			var callstackModules = new HashSet<IModuleInfo>();

			// Module infos are cleared first, so Modules lists only the modules found in this
			// pass.
			callstack.ClearModuleInfos();
			for (var i = 0; i < callstack.Frames.Count; i++)
			{
				var frame = callstack.Frames[i];

				string frameName;
				bool correctedIsManaged;
				if (this.debugSymbolsResolver.GetFrameNameFromInstructionPointer(
					    unchecked((ulong)frame.InstructionPointer),
					    frame.IsManaged,
					    out frameName,
					    out correctedIsManaged))
				{
					frame.Name = frameName;
					// The resolver can find that a frame the walk marked native is managed. The
					// flag is only ever raised here, never cleared.
					if (correctedIsManaged)
					{
						frame.IsManaged = true;
					}
				}

				var moduleInfo = this.debugSymbolsResolver.GetModuleFromInstructionPointer(
					unchecked((ulong)frame.InstructionPointer));

				uint methodToken, ilOffset;
				// Method token and IL offset are looked up only for managed frames. The lookup may
				// also replace moduleInfo through the ref argument.
				if (frame.IsManaged && this.debugSymbolsResolver.GetManagedInfoByInstructionPointer(
					    unchecked((ulong)frame.InstructionPointer),
					    ref moduleInfo,
					    out methodToken,
					    out ilOffset))
				{
					frame.MethodToken = methodToken;
					frame.ILOffset = ilOffset;
				}

				if (moduleInfo == null)
				{
					// When the address maps to no module, the module is guessed from the frame
					// name instead.
					moduleInfo = this.debugSymbolsResolver.GetModuleFromFrameName(frame.Name);
				}

				if (moduleInfo != null)
				{
					// In ready-to-run mode, a native frame inside a known module can still carry
					// managed metadata. If it does, the frame becomes managed and takes the
					// metadata's name, token and offset.
					if (readyToRun && !frame.IsManaged && this.debugSymbolsResolver.GetReadyToRunMetadataByInstructionPointer(
						    frame.InstructionPointer,
						    moduleInfo,
						    out frameName,
						    out methodToken,
						    out ilOffset))
					{
						frame.IsManaged = true;
						frame.Name = frameName;
						frame.MethodToken = methodToken;
						frame.ILOffset = ilOffset;
					}

					callstackModules.Add(moduleInfo);
					frame.ModuleInfo = moduleInfo;

					// Names get a module prefix only if they are not just the module text and do
					// not already contain '!'. With module text M and name Run the result is
					// M!Run, while a null name gives M!, which Trim cuts back to M.
					if (!string.Equals(frame.Name, moduleInfo.ToString(), StringComparison.InvariantCultureIgnoreCase))
					{
						const char separator = '!';
						if (frame.Name?.Contains(separator.ToString()) != true)
						{
							frame.Name = $"{moduleInfo}{separator}{frame.Name}".Trim(separator);
						}
					}
				}

			}

			// The HashSet ensures each module is added to the callstack once, however many frames
			// share it.
			foreach (var m in callstackModules)
			{
				callstack.Modules.Add(m);
			}

			this.EndMeasureTime("SymbolFromAddress");
		}

		private void StartMeasureTime(string operationName)
		{
			// Timing is a no-op unless CollectInternalDebugInfo is set. Start and End read the
			// same option, so they pair up as long as it is not changed during a capture.
			if (!this.Options.CollectInternalDebugInfo)
			{
				return;
			}

			this.debugHelper.StartMeasureTime(operationName);
		}

		private void EndMeasureTime(string operationName)
		{
			if (!this.Options.CollectInternalDebugInfo)
			{
				return;
			}

			this.debugHelper.EndMeasureTime(operationName);
		}

		/// <summary>
		/// Runs one StackWalk64 loop over the thread and returns a Callstack with one frame per
		/// step. A frame is marked managed when its address was resolved through a dynamic function
		/// table during that step.
		/// </summary>
		private ICallstack GatherCallstackForThread(
			IntPtr processHandle,
			int threadId,
			IntPtr threadHandle,
			IntPtr context)
		{
			// Initializes an empty callstack object with given processId and threadId.
			ICallstack callstack = new Callstack(threadId, Utils.GetCurrentTimestamp());

			// Iterates callstack frames with given frame count.
			this.StartMeasureTime("StackWalk64");
			// These fields are per-walk state that the callbacks use: the one-time cache reset
			// flag, the set of managed addresses, and the buffer handed back as the function
			// entry.
			this.cacheWasReset = false;
			this.managedInstructionPointers.Clear();
			this.lastRuntimeFunctionEntry = Marshal.AllocHGlobal(Marshal.SizeOf(
				typeof(WinAPI.IMAGE_RUNTIME_FUNCTION_ENTRY)));

			var contextBuffer = IntPtr.Zero;
			IntPtr stackFrameBuffer = IntPtr.Zero;

			try
			{
				// With no caller context, a blank structure flagged with ContextAll is filled by
				// GetThreadContext. Otherwise the caller's structure is copied from its pointer.
				var useCurrentContext = context == IntPtr.Zero;
				WinAPI.AMD64_CONTEXT threadContext;
				if (useCurrentContext)
				{
					threadContext = new WinAPI.AMD64_CONTEXT();
					threadContext.ContextFlags = ContextAll;
				}
				else
				{
					threadContext = Marshal.PtrToStructure<WinAPI.AMD64_CONTEXT>(context);
				}

				// The context sits in unmanaged memory because StackWalk64 updates it in place
				// from one iteration to the next.
				contextBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(threadContext));
				Marshal.StructureToPtr(threadContext, contextBuffer, false);
				if (useCurrentContext)
				{
					// Gets thread context if thread is suspended.
					if (!Kernel32.GetThreadContext(threadHandle, contextBuffer))
					{
						throw new Exception($"GetThreadContext has failed with error {Kernel32.GetLastError()}.");
					}

					threadContext = Marshal.PtrToStructure<WinAPI.AMD64_CONTEXT>(contextBuffer);
				}

				// Initializes stack frame.
				var stackFrame = this.InitStackFrame64(
					WinAPI.AddressMode.Flat,
					threadContext.Rip,
					threadContext.Rsp,
					threadContext.Rsp);

				// Initializes buffer for stack frame.
				stackFrameBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(stackFrame));
				// The frame is also passed through a buffer, which StackWalk64 advances. It is
				// read back after each successful step.
				Marshal.StructureToPtr(stackFrame, stackFrameBuffer, false);

				// Iterates all stack frames.
				while (true)
				{
					// Progress to the next stack frame.
					var stackWalkResult = WinAPI.DbgHelp.StackWalk64(
						(uint)WinAPI.MachineType.IMAGE_FILE_MACHINE_AMD64,
						processHandle,
						threadHandle,
						stackFrameBuffer,
						contextBuffer,
						null,
						this.SymFunctionTableAccess64Callback,
						this.SymGetModuleBase64Callback,
						null);

					// StackWalk64 returns false when it cannot unwind any further, which ends the
					// walk without adding a frame.
					if (!stackWalkResult)
					{
						break;
					}

					// Gets latest stack frame from the buffer.
					stackFrame = Marshal.PtrToStructure<WinAPI.STACKFRAME64>(stackFrameBuffer);

					// Creates call stack frame object
					var isManagedFrame = this.managedInstructionPointers.Contains(stackFrame.AddrPC.Offset);
					// The callback adds the address to managedInstructionPointers during the
					// StackWalk64 call, so this check must come after that call.
					var callstackFrame = this.GetFromStackFrame64(stackFrame, isManagedFrame);

					// Adds stack frame to callstack.
					callstack.Frames.Add(callstackFrame);

					// Prevent endless loop by setting a max count for stack frames.
					if (stackFrame.AddrReturn.Offset == 0 || callstack.Frames.Count >= MaxFrameCount)
					{
						break;
					}
				}

				return callstack;
			}
			finally
			{
				// The buffers start as IntPtr.Zero, and freeing zero does nothing, so an early
				// throw before allocation leaves nothing to undo here.
				Marshal.FreeHGlobal(stackFrameBuffer);
				Marshal.FreeHGlobal(contextBuffer);
				Marshal.FreeHGlobal(this.lastRuntimeFunctionEntry);
				this.EndMeasureTime("StackWalk64");
			}
		}

		/// <summary>
		/// Frame and stack addresses both start at Rsp. AddrReturn gets only its mode, and
		/// StackWalk64 fills in its offset.
		/// </summary>
		private WinAPI.STACKFRAME64 InitStackFrame64(
			WinAPI.AddressMode addrMode,
			ulong offsetPC,
			ulong offsetFrame,
			ulong offsetStack)
		{
			var sf = new WinAPI.STACKFRAME64();
			sf.AddrPC.Mode = addrMode;
			sf.AddrPC.Offset = offsetPC;
			sf.AddrReturn.Mode = addrMode;
			sf.AddrFrame.Mode = addrMode;
			sf.AddrFrame.Offset = offsetFrame;
			sf.AddrStack.Mode = addrMode;
			sf.AddrStack.Offset = offsetStack;
			return sf;
		}

		/// <summary>
		/// The unsigned address is stored as long unchecked. Values above long.MaxValue turn
		/// negative, and the later unchecked ulong casts restore them exactly.
		/// </summary>
		private ICallstackFrame GetFromStackFrame64(
			WinAPI.STACKFRAME64 stackFrame64,
			bool isManaged)
		{
			return new CallstackFrame(
				unchecked((long)stackFrame64.AddrPC.Offset),
				isManaged);
		}

		/// <summary>
		/// StackWalk64 calls this for each address it must unwind. DbgHelp's own tables are tried
		/// first, and the dynamic tables of the target only when DbgHelp returns nothing.
		/// </summary>
		private IntPtr SymFunctionTableAccess64Callback(
			IntPtr hProcess,
			ulong address)
		{
			this.StartMeasureTime("SymFunctionTableAccess64Callback");
			try
			{
				// IMPORTANT
				// StackWalk64 uses SymFunctionTableAccess64, so we have to simulate it for our needs.
				// It clearly says here https://docs.microsoft.com/en-us/windows/win32/api/dbghelp/nf-dbghelp-symfunctiontableaccess64
				// that StackWalk64 expects that buffer to be "a new block of memory" each time
				var result = WinAPI.DbgHelp.SymFunctionTableAccess64(hProcess, address);
				if (result != IntPtr.Zero)
				{
					// Returned value from symbol handler.
					return result;
				}

				// The symbol handler knows nothing about JIT-compiled code, so the function entry
				//  is looked up in the dynamic function tables of the target process
				//  through their out-of-process callback.
				if (this.Options.CollectManagedFrames == true)
				{
					RuntimeFunctionEntry functionEntry;
					var lookupSuccessful = this.AccessOutOfProcessFunctionEntry(hProcess, address, out functionEntry);
					// A miss may come from caches filled during an earlier capture. Both caches
					// are cleared and the lookup is retried once, and cacheWasReset limits this to
					// a single clear per walk.
					if (!lookupSuccessful && !this.cacheWasReset)
					{
						// In case of some reasons cache wasn't cleaned up after getting of callstack, entry was not found.
						// Trying to deal with it.
						this.functionTableCache.Clear();
						this.runtimeFunctionEntryCache.Clear();
						this.cacheWasReset = true;

						lookupSuccessful = this.AccessOutOfProcessFunctionEntry(hProcess, address, out functionEntry);
					}

					if (lookupSuccessful)
					{
						// Recording the address here is what makes GatherCallstackForThread mark
						// this frame as managed.
						this.managedInstructionPointers.Add(address);

						// Marshal the struct into an array of bytes
						var functionEntryBytes = new WinAPI.IMAGE_RUNTIME_FUNCTION_ENTRY
						{
							BeginAddress = functionEntry.BeginAddress,
							EndAddress = functionEntry.EndAddress,
							UnwindInfoAddress = functionEntry.UnwindInfoAddress
						}.AsByteArray<WinAPI.IMAGE_RUNTIME_FUNCTION_ENTRY>();

						// The value written to this buffer will
						//  persist until the next call to SymFunctionTableAccess64.
						//
						// Copy the function entry to the global buffer
						Marshal.Copy(
							functionEntryBytes,
							0,
							this.lastRuntimeFunctionEntry,
							functionEntryBytes.Length);

						return this.lastRuntimeFunctionEntry;
					}
				}

				// Zero tells StackWalk64 that no unwind data exists for the address.
				return IntPtr.Zero;
			}
			finally
			{
				this.EndMeasureTime("SymFunctionTableAccess64Callback");
			}
		}

		private ulong SymGetModuleBase64Callback(
			IntPtr hProcess,
			ulong address)
		{
			this.StartMeasureTime("SymGetModuleBase64Callback");
			try
			{
				if (this.Options.CollectManagedFrames == true &&
				    LookupDynamicFunctionTable(hProcess, address, out var functionTableInfo))
				{
					// An address in a managed JIT section belongs to no loaded module, and StackWalk64
					//  would stop unwinding the stack there. The base address of the dynamic function table
					//  that covers the address is returned instead.
					return functionTableInfo.FunctionTable.BaseAddress;
				}

				// Addresses outside any dynamic table get DbgHelp's normal module base.
				return WinAPI.DbgHelp.SymGetModuleBase64(hProcess, address);
			}
			finally
			{
				this.EndMeasureTime("SymGetModuleBase64Callback");
			}
		}

		/// <summary>
		/// Finds the dynamic table covering the address, gets that table's entry list from its
		/// callback DLL, and then finds the entry containing the address relative to the table
		/// base. For example, with base 0x1000 and address 0x1234, entries are matched against
		/// 0x234. Only callback-type tables are handled.
		/// </summary>
		bool AccessOutOfProcessFunctionEntry(
			IntPtr hProcess,
			ulong address,
			out RuntimeFunctionEntry functionEntry)
		{
			this.StartMeasureTime("AccessOutOfProcessFunctionEntry");
			try
			{
				functionEntry = new RuntimeFunctionEntry();

				DynamicFunctionTable functionTable;
				if (!this.LookupDynamicFunctionTable(hProcess, address, out functionTable))
				{
					return false;
				}

				if (functionTable.FunctionTable.Type == WinAPI.FUNCTION_TABLE_TYPE.RF_CALLBACK)
				{
					RuntimeFunctionEntry[] rawFunctionTable;
					if (!this.AccessCallbackFunctionTable(
						    hProcess,
						    functionTable.FunctionTableAddr,
						    functionTable.OutOfProcessCallbackDllName,
						    out rawFunctionTable))
					{
						return false;
					}

					if (!this.LookupFunctionEntry(
						    rawFunctionTable,
						    address - functionTable.FunctionTable.BaseAddress,
						    out functionEntry))
					{
						return false;
					}
				}
				else
				{
					Logger.Error($"Unsupported function table type: {functionTable.FunctionTable.Type}");
					return false;
				}

				return true;
			}
			finally
			{
				this.EndMeasureTime("AccessOutOfProcessFunctionEntry");
			}
		}

		/// <summary>
		/// FunctionTableAddr is the address of this list node inside the target process. It is
		/// passed to the callback DLL and also used as the cache key for the entry lists.
		/// </summary>
		private struct DynamicFunctionTable
		{
			public int TableIndex;
			public WinAPI.DYNAMIC_FUNCTION_TABLE FunctionTable;
			public IntPtr FunctionTableAddr;
			public string OutOfProcessCallbackDllName;
		}

		/// <summary>
		/// Begin, end and unwind addresses are relative to the owning table's BaseAddress.
		/// </summary>
		private struct RuntimeFunctionEntry
		{
			public int FunctionIndex;
			public uint BeginAddress;
			public uint EndAddress;
			public uint UnwindInfoAddress;
		}

		/// <summary>
		/// This is a linear scan with half-open ranges, so an address equal to MaximumAddress does
		/// not match.
		/// </summary>
		private bool FindFunctionTableInCache(ulong address, out DynamicFunctionTable functionTable)
		{
			for (var i = 0; i < this.functionTableCache.Count; i++)
			{
				functionTable = this.functionTableCache[i];
				if (address >= functionTable.FunctionTable.MinimumAddress &&
				    address < functionTable.FunctionTable.MaximumAddress)
				{
					return true;
				}
			}

			functionTable = new DynamicFunctionTable();
			return false;
		}

		/// <summary>
		/// A cache hit returns at once. A miss while the cache already holds tables returns false
		/// without reading the target again, so the list is read only while the cache is empty, for
		/// example after the reset in the function-table callback.
		/// </summary>
		bool LookupDynamicFunctionTable(IntPtr hProcess, ulong address, out DynamicFunctionTable functionTableInfo)
		{
			this.StartMeasureTime("LookupDynamicFunctionTable");
			try
			{
				if (this.FindFunctionTableInCache(address, out functionTableInfo))
				{
					return true;
				}

				functionTableInfo = new DynamicFunctionTable();
				if (this.functionTableCache.Count > 0)
				{
					return false;
				}

				var result = false;
				// The list head address comes from this process and is used directly as an address
				// to read in the target process.
				var functionTable = WinAPI.NtDll.RtlGetFunctionTableListHead();
				var index = 0;
				this.StartMeasureTime("LookupDynamicFunctionTable" + "_Core");

				var entryPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinAPI.LIST_ENTRY)));
				var entryTablePtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WinAPI.DYNAMIC_FUNCTION_TABLE)));
				var nameBufferPtr = Marshal.AllocHGlobal(512);

				try
				{
					uint read = 0;
					var readMemoryStatus = WinAPI.NtDll.NtReadVirtualMemory(
						hProcess,
						functionTable,
						entryPtr,
						(uint)Marshal.SizeOf(typeof(WinAPI.LIST_ENTRY)),
						ref read);
					if (readMemoryStatus != WinAPI.NtStatus.Success)
					{
						return false;
					}

					// Read the LIST_ENTRY
					var list = Marshal.PtrToStructure<WinAPI.LIST_ENTRY>(entryPtr);

					// Loop over the whole list of DYNAMIC_FUNCTION_TABLE FOLLOW_LINK structures
					for (var currAddress = list.Flink;
					     currAddress != functionTable && index < 2048;
					     ++index)
					{
						readMemoryStatus = WinAPI.NtDll.NtReadVirtualMemory(
							hProcess,
							currAddress,
							entryTablePtr,
							(uint)Marshal.SizeOf(typeof(WinAPI.DYNAMIC_FUNCTION_TABLE)),
							ref read);
						if (readMemoryStatus != WinAPI.NtStatus.Success)
						{
							return false;
						}

						var entry = new DynamicFunctionTable();
						entry.TableIndex = index;
						entry.FunctionTableAddr = currAddress;
						entry.FunctionTable = Marshal.PtrToStructure<WinAPI.DYNAMIC_FUNCTION_TABLE>(entryTablePtr);
						// If the DLL name cannot be read it stays null. The table is still cached,
						// but a later callback load with that name will fail.
						if (WinAPI.NtDll.NtReadVirtualMemory(
							    hProcess,
							    entry.FunctionTable.OutOfProcessCallbackDll,
							    nameBufferPtr,
							    512,
							    ref read) == WinAPI.NtStatus.Success)
						{
							entry.OutOfProcessCallbackDllName = Marshal.PtrToStringUni(nameBufferPtr);
						}

						// Every table is cached, but only the first one covering the address is
						// returned.
						if (!result && address >= entry.FunctionTable.MinimumAddress &&
						    address < entry.FunctionTable.MaximumAddress)
						{
							functionTableInfo = entry;
							result = true;
						}

						this.functionTableCache.Add(entry);

						currAddress = entry.FunctionTable.ListEntry.Flink;
					}

					return result;
				}
				finally
				{
					Marshal.FreeHGlobal(entryPtr);
					Marshal.FreeHGlobal(entryTablePtr);
					Marshal.FreeHGlobal(nameBufferPtr);
					this.EndMeasureTime("LookupDynamicFunctionTable" + "_Core");
				}
			}
			finally
			{
				this.EndMeasureTime("LookupDynamicFunctionTable");
			}
		}

		/// <summary>
		/// Loads the table's callback DLL into this process and calls its
		/// OutOfProcessFunctionTableCallback export with the target handle and table address. The
		/// returned entries are copied into a managed array, which is cached by table address and
		/// reused until the caches are cleared.
		/// </summary>
		bool AccessCallbackFunctionTable(
			IntPtr hProcess,
			IntPtr functionTableAddr,
			string outOfProcessCallbackDllPath,
			out RuntimeFunctionEntry[] functionList)
		{
			this.StartMeasureTime("AccessCallbackFunctionTable");
			try
			{
				if (this.runtimeFunctionEntryCache.TryGetValue(functionTableAddr, out functionList))
				{
					return true;
				}

				functionList = null;

				// Arbitrary out-of-process function table callback : Load the library of the external process
				var hDll = Kernel32.LoadLibrary(outOfProcessCallbackDllPath);
				if (hDll == IntPtr.Zero)
				{
					return false;
				}

				try
				{
					// Get the callback function table address
					var outOfProcessCallback = Kernel32.GetProcAddress(
						hDll,
						"OutOfProcessFunctionTableCallback");
					if (outOfProcessCallback == IntPtr.Zero)
					{
						return false;
					}

					// Create a delegate instance
					var callbackFunction = Marshal.GetDelegateForFunctionPointer<WinAPI.NtDll.OutOfProcessFunctionTableCallbackDelegate>(
						outOfProcessCallback);

					// Invoke the delegate to read the external target process function table entries
					this.StartMeasureTime("AccessCallbackFunctionTable" + "_Core");
					uint entryCount;
					IntPtr entries;

					var callbackStatus = callbackFunction.Invoke(
						hProcess,
						functionTableAddr,
						out entryCount,
						out entries);
					this.EndMeasureTime("AccessCallbackFunctionTable" + "_Core");

					// A failed or empty result is not cached, so the next lookup for this table
					// calls the DLL again.
					if (callbackStatus != WinAPI.NtStatus.Success || entryCount == 0)
					{
						return false;
					}

					// Allocate an array of the appropriate size
					functionList = new RuntimeFunctionEntry[entryCount];

					// Read the entries from unmanaged memory
					var functionTableEntrySize = Marshal.SizeOf(typeof(WinAPI.IMAGE_RUNTIME_FUNCTION_ENTRY));
					var entryCursor = entries;
					for (long i = 0; i < entryCount; i++)
					{
						var functionEntry = Marshal.PtrToStructure<WinAPI.IMAGE_RUNTIME_FUNCTION_ENTRY>(entryCursor);

						// Write the data to the output array
						functionList[i] = new RuntimeFunctionEntry
						{
							FunctionIndex = (int)i,
							BeginAddress = functionEntry.BeginAddress,
							EndAddress = functionEntry.EndAddress,
							UnwindInfoAddress = functionEntry.UnwindInfoAddress
						};

						// The cursor advances by the native entry size, so each element is read at
						// its own offset in the returned array.
						entryCursor += functionTableEntrySize;
					}

					// The callback allocates the entry array on the process heap of this process.
					HeapFree(GetProcessHeap(), 0, entries);
				}
				finally
				{
					// The DLL is unloaded even on early returns. The entries were already copied,
					// so the managed array does not depend on the DLL.
					Kernel32.FreeLibrary(hDll);
				}

				this.runtimeFunctionEntryCache[functionTableAddr] = functionList;
				return true;
			}
			finally
			{
				this.EndMeasureTime("AccessCallbackFunctionTable");
			}
		}

		/// <summary>
		/// This is a linear scan with half-open ranges. On a miss the out value holds the last
		/// entry scanned, so callers must rely on the return value.
		/// </summary>
		bool LookupFunctionEntry(
			RuntimeFunctionEntry[] functionList,
			ulong relativeInstructionPointer,
			out RuntimeFunctionEntry functionEntry)
		{
			this.StartMeasureTime("LookupFunctionEntry");
			try
			{
				functionEntry = new RuntimeFunctionEntry();

				// Find the corresponding table entry
				for(var iLookup = 0; iLookup < functionList.Length; iLookup++ )
				{
					functionEntry = functionList[iLookup];

					if( relativeInstructionPointer >= functionList[iLookup].BeginAddress &&
					    relativeInstructionPointer < functionList[iLookup].EndAddress )
					{
						// We found the right entry
						return true;
					}
				}

				// We didn't find the correct entry
				return false;
			}
			finally
			{
				this.EndMeasureTime("LookupFunctionEntry");
			}
		}

		private readonly Process targetProcessInstance;
		private readonly IProcessInfo targetProcess;
		private readonly DebugHelper debugHelper = new DebugHelper();
		/// <summary>
		/// These are addresses resolved through dynamic tables in the current walk. The set is
		/// cleared at the start of each walk.
		/// </summary>
		private readonly HashSet<ulong> managedInstructionPointers = new HashSet<ulong>();
		private readonly DebugSymbolsResolver debugSymbolsResolver;

		// Caching is required because stackWalk64 makes multiple calls for different stack frames,
		// so we need to preserve state between calls.
		const bool UseCaching = true;

		// CONTEXT_AMD64 | CONTROL | INTEGER | SEGMENTS | FLOATING_POINT | DEBUG_REGISTERS
		private const uint ContextAll = 0x10001F;

		/// <summary>
		/// This caps the walk so that corrupt or looping stacks still end.
		/// </summary>
		private const int MaxFrameCount = 500;
		/// <summary>
		/// This unmanaged buffer is allocated per walk and freed when the walk ends. The
		/// function-table callback returns it to StackWalk64.
		/// </summary>
		private nint lastRuntimeFunctionEntry;
		/// <summary>
		/// Entry lists are keyed by the table's node address in the target and kept across captures
		/// until a failed lookup clears them.
		/// </summary>
		private readonly Dictionary<IntPtr, RuntimeFunctionEntry[]> runtimeFunctionEntryCache =
			new Dictionary<IntPtr, RuntimeFunctionEntry[]>();
		private bool cacheWasReset;

		// If CLR version changed, this cache should be discarded.
		// https://stackoverflow.com/questions/39079058/using-out-of-process-function-table-callback-in-pinvoke
		private readonly List<DynamicFunctionTable> functionTableCache = new List<DynamicFunctionTable>();
		private readonly object callstackCaptureLock = new object();

		/// <summary>
		/// These two imports free the entry array that the out-of-process callback leaves on this
		/// process's heap.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern IntPtr GetProcessHeap();

		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool HeapFree(IntPtr hHeap, uint dwFlags, IntPtr lpMem);
	}
}
