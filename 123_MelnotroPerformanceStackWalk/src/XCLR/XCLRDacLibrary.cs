using System;
using System.Linq;
using Microsoft.Diagnostics.Runtime;

namespace Melnotro.Performance.StackWalk.XCLR
{
	/// <summary>
	/// The runtime's data access library (mscordacwks.dll, mscordaccore.dll) opened on a target
	/// process: DataProcess names managed code at an instruction pointer. The target is read while it
	/// runs, so the library is not suspended; construction throws when the process has no CLR or the
	/// library does not match the target's runtime.
	/// </summary>
	internal sealed class XCLRDacLibrary : Disposable
	{
		private readonly DataTarget dataTarget;
		private readonly ClrRuntime runtime;

		public XCLRDacLibrary(string dacLibraryPath, IProcessInfo targetProcess)
		{
			dataTarget = DataTarget.AttachToProcess(targetProcess.Id, false);
			try
			{
				var clrInfo = dataTarget.ClrVersions.FirstOrDefault();
				if (clrInfo == null)
					throw new Exception($"No CLR is loaded in process {targetProcess.Id}");
				runtime = clrInfo.CreateRuntime(dacLibraryPath);
			}
			catch
			{
				dataTarget.Dispose();
				throw;
			}
			DataProcess = new XCLRDataProcess(runtime);
		}

		public XCLRDataProcess DataProcess { get; }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				runtime.Dispose();
				dataTarget.Dispose();
			}
		}
	}

	/// <summary>
	/// Managed-code queries on the target process. Code the target has compiled since the last
	/// query is found by dropping the runtime's cached data once and asking again.
	/// </summary>
	internal sealed class XCLRDataProcess
	{
		private readonly ClrRuntime runtime;

		public XCLRDataProcess(ClrRuntime runtime)
		{
			this.runtime = runtime;
		}

		/// <summary>
		/// The method's full signature, e.g. "System.Threading.Thread.Sleep(Int32)".
		/// </summary>
		public bool GetRuntimeNameByAddress(ulong address, out string name)
		{
			name = FindMethod(address)?.Signature;
			return !string.IsNullOrEmpty(name);
		}

		/// <summary>
		/// The method's metadata token, the IL offset of the instruction and the module that holds the
		/// method.
		/// </summary>
		public bool GetManagedInfoByAddress(ulong address, out XCLRDataModule dataModule, out uint methodToken, out uint ilOffset)
		{
			dataModule = null;
			methodToken = 0;
			ilOffset = 0;

			var method = FindMethod(address);
			if (method == null)
				return false;

			var module = method.Type?.Module;
			if (module != null)
				dataModule = new XCLRDataModule(module);
			methodToken = unchecked((uint)method.MetadataToken);
			var offset = method.GetILOffset(address);
			ilOffset = offset < 0 ? 0 : (uint)offset;
			return methodToken != 0;
		}

		private ClrMethod FindMethod(ulong address)
		{
			var method = runtime.GetMethodByInstructionPointer(address);
			if (method == null)
			{
				runtime.FlushCachedData();
				method = runtime.GetMethodByInstructionPointer(address);
			}
			return method;
		}
	}

	/// <summary>
	/// A module of the target's runtime.
	/// </summary>
	internal sealed class XCLRDataModule
	{
		private readonly ClrModule module;

		public XCLRDataModule(ClrModule module)
		{
			this.module = module;
		}

		/// <summary>
		/// Base address of the module's image in the target, 0 for a module built in memory.
		/// </summary>
		public long GetAddress()
		{
			return unchecked((long)module.ImageBase);
		}

		/// <summary>
		/// Null for a module with no file.
		/// </summary>
		public XCLRModuleInfo GetModuleInfo()
		{
			if (module.IsDynamic || string.IsNullOrEmpty(module.Name))
				return null;
			return new XCLRModuleInfo(module.Name);
		}
	}

	internal sealed class XCLRModuleInfo
	{
		public XCLRModuleInfo(string fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; }
	}
}
