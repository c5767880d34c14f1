/*
 * Turns instruction pointers in another process into module and method names and module records,
 * using the DbgHelp symbol engine for native code and the runtime data access library (DAC) for
 * managed code. Prepare must run before any lookup, because it stores the target process, starts
 * the symbol session, loads the DAC and registers the loaded modules. Two caches hold the module
 * records: one keyed by module handle, used only to spot modules not yet seen, and one keyed by
 * base address, which every lookup reads. Dispose ends the symbol session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Performance.PE;
using Melnotro.Performance.WinAPI;
using Melnotro.Performance.StackWalk.XCLR;
using Melnotro.Performance.StackWalk.ReadyToRun;
using Marshal = System.Runtime.InteropServices.Marshal;
using XFile = System.IO.File;

namespace Melnotro.Performance.StackWalk
{
    /// <summary>
    /// Provides names of instruction pointers.
    /// </summary>
    internal class DebugSymbolsResolver : Disposable
    {
        private const uint CBA_DEFERRED_SYMBOL_LOAD_START = 0x00000001;
        private const uint CBA_DEFERRED_SYMBOL_LOAD_COMPLETE = 0x00000002;
        private const uint CBA_DEFERRED_SYMBOL_LOAD_FAILURE = 0x00000003;
        private const uint CBA_READ_MEMORY = 0x00000006;
        private const uint CBA_DEFERRED_SYMBOL_LOAD_CANCEL = 0x00000007;
        private const uint CBA_EVENT = 0x00000010;
        private const uint CBA_DEBUG_INFO = 0x10000000;

        /// <summary>
        /// When true, DbgHelp runs with SYMOPT_DEBUG and its events are routed to
        /// SymbolRegisteredCallback.
        /// </summary>
        private readonly bool internalDebugging;
        private IProcessInfo targetProcess;
        private XCLRDacLibrary dacLibrary;
        private bool alreadyInit;
        private DbgHelp.SymbolRegisteredCallbackDelegate symbolRegisteredCallback;
        /// <summary>
        /// Keyed by module handle so that UpdateLoadedModules can skip modules it has already
        /// loaded.
        /// </summary>
        private readonly Dictionary<nint, IModuleInfo> modulesByHandles = new();
        /// <summary>
        /// Keyed by load base; filled by UpdateLoadedModules and also by managed modules found
        /// through the DAC, so it can hold more entries than modulesByHandles.
        /// </summary>
        private readonly Dictionary<long, IModuleInfo> modulesByBaseAddress = new();
        private readonly object prepareLock = new();
        /// <summary>
        /// Prepares the specified target process.
        /// </summary>
        /// <param name="targetProcess">The target process.</param>
        /// <param name="debugSymbolsPath">The path of debug symbols to be provided by the client.</param>
        public void Prepare(IProcessInfo targetProcess, string debugSymbolsPath = null)
        {
            // The lock keeps one-time initialisation and module registration from running at the
            // same time on several threads.
            lock (prepareLock)
            {
                SystemUtils.CheckProcess(targetProcess);
                // Only the first successful call stores the process and runs initialisation; later
                // calls only change the search path and add newly loaded modules of the stored
                // process.
                if (!alreadyInit)
                {
                    this.targetProcess = targetProcess;

                    // If InitSymbols or InitXCLR throws, alreadyInit stays false, so the next
                    // Prepare call runs the whole initialisation again.
                    InitSymbols();
                    InitXCLR();
                    alreadyInit = true;
                }
                // set debug symbols search path
                if (!string.IsNullOrEmpty(debugSymbolsPath))
                    DbgHelp.SymSetSearchPathW(targetProcess.Handle, debugSymbolsPath);
                UpdateLoadedModules();
            }
        }

        private void InitSymbols()
        {
            // Ends any earlier symbol session for this process handle, so SymInitialize below
            // starts a fresh one.
            DbgHelp.SymCleanup(targetProcess.Handle);
            var symbolOptions = DbgHelp.SymGetOptions();
            if (internalDebugging)
                symbolOptions |= (uint)SYM_OPTIONS.SYMOPT_DEBUG;
            DbgHelp.SymSetOptions(symbolOptions);
            // Passing false for invading the process means DbgHelp does not enumerate modules
            // itself; UpdateLoadedModules loads each module explicitly.
            DbgHelp.SymInitialize(targetProcess.Handle, null, false);
            if (internalDebugging)
            {
                // The delegate is kept in a field so the garbage collector cannot collect it while
                // native DbgHelp still holds a pointer to it.
                symbolRegisteredCallback = SymbolRegisteredCallback;
                DbgHelp.SymRegisterCallbackW64(targetProcess.Handle, symbolRegisteredCallback, IntPtr.Zero);
            }
        }

        private void DeInitSymbols()
        {
            if (alreadyInit)
            {
                // Passing a null callback unregisters it before the session is cleaned up; this
                // runs only when initialisation completed.
                DbgHelp.SymRegisterCallbackW64(targetProcess.Handle, null, IntPtr.Zero);
                DbgHelp.SymCleanup(targetProcess.Handle);
            }
        }

        private void InitXCLR()
        {
            SystemUtils.CheckProcess(targetProcess);

            // Throws when no DAC path is returned or the path is empty, and throws again below
            // when the file does not exist.
            if (!CLRInfoProvider.TryGetDacDllFilePath(out var dacLibPath) || string.IsNullOrEmpty(dacLibPath))
                throw new Exception("Cannot get DAC library path");
            if (!XFile.Exists(dacLibPath))
                throw new DllNotFoundException($"Library {dacLibPath} not found");
            dacLibrary = new XCLRDacLibrary(dacLibPath, targetProcess);
        }

        /// <summary>
        /// Registers each newly loaded module in both caches, reads its PDB records from the PE
        /// image, and loads it into the symbol engine at its real base and size.
        /// </summary>
        private void UpdateLoadedModules()
        {
            // find new modules
            var modules = SystemUtils.GetModuleHandles(targetProcess.Handle);
            foreach (var module in modules)
            {
                if (modulesByHandles.ContainsKey(module)) 
                    continue;
                
                // create new module info
                var moduleInfo = SystemUtils.GetModuleInfoByHandle(targetProcess.Handle, module);
                IModuleInfo module_info = new ModuleInfo(moduleInfo.BaseAddress, moduleInfo.SizeOfImage, moduleInfo.FilePath);
                module_info.PdbInfo.AddRange(PEUtils.ReadPdbInfoListFromPEImage(module_info.LoadPath));
                modulesByHandles[module] = module_info;
                modulesByBaseAddress[moduleInfo.BaseAddress] = module_info;
                // use explicit symbol engine loading
                DbgHelp.SymLoadModuleExW(targetProcess.Handle, IntPtr.Zero, moduleInfo.FilePath, null,
                    (ulong)moduleInfo.BaseAddress,
                    moduleInfo.SizeOfImage, IntPtr.Zero, 0
                );
            }
        }

        /// <summary>
        /// Gets the frame name from instruction pointer.
        /// </summary>
        /// <param name="instructionPointer">Instruction pointer</param>
        /// <param name="isManaged">if set to <c>true</c> [is managed].</param>
        /// <param name="frameName">Name of the frame.</param>
        /// <param name="isNativeImage">if set to <c>true</c> [is native image].</param>
        /// <returns></returns>
        public bool GetFrameNameFromInstructionPointer(ulong instructionPointer, bool isManaged, out string frameName, out bool isNativeImage)
        {
            // GetMappedFileNameW gives the path of the file mapped at this address; on failure the
            // module name stays null.
            if (!GetModuleNameFromAddress(instructionPointer, out var moduleName))
                moduleName = null;
            isNativeImage = SystemUtils.IsNativeImageModule(moduleName);
            string methodSignature = null;
            // attempt to resolve native image and managed method names using the runtime data access library
            if (isManaged | isNativeImage)
                dacLibrary?.DataProcess.GetRuntimeNameByAddress(instructionPointer, out methodSignature);

            if (string.IsNullOrEmpty(methodSignature) && GetSymbolFromAddress(instructionPointer, out var symbol64))
            {
                methodSignature = new string(symbol64.Name).Trim('\0');
            }

            // Builds "module!method": for example "app.exe" and "Main" give "app.exe!Main", and an
            // empty method gives "app.exe!" trimmed to "app.exe". The result is false when only
            // whitespace remains.
            frameName = (moduleName + "!" + methodSignature.ReplaceExclamationMarkInMethodSignature()).Trim('!');
            return !string.IsNullOrWhiteSpace(frameName);
        }

        /// <summary>
        /// Gets the managed info by instruction pointer.
        /// </summary>
        /// <param name="instructionPointer">The instruction pointer.</param>
        /// <param name="moduleInfo">The module info.</param>
        /// <param name="methodToken">The method token.</param>
        /// <param name="ilOffset">The il offset.</param>
        /// <returns></returns>
        public bool GetManagedInfoByInstructionPointer(ulong instructionPointer, ref IModuleInfo moduleInfo, out uint methodToken, out uint ilOffset)
        {
            // Without a DAC library there is no managed data, so the token and offset are zero and
            // false is returned.
            if (dacLibrary == null)
            {
                methodToken = 0;
                ilOffset = 0;
                return false;
            }
            var result = dacLibrary.DataProcess.GetManagedInfoByAddress(instructionPointer, out var dataModule, out methodToken, out ilOffset);
            // The module is filled only when the caller passes null and the DAC knows the
            // containing module. A cached record found by base address is used first.
            if (moduleInfo == null && dataModule != null)
            {
                var moduleBase = dataModule.GetAddress();
                // On a cache miss TryGetValue sets moduleInfo to null, so it stays null unless the
                // module file exists on disk.
                if (moduleBase != 0 && !modulesByBaseAddress.TryGetValue(moduleBase, out moduleInfo))
                {
                    var clrModuleInfo = dataModule.GetModuleInfo();
                    if (clrModuleInfo != null && XFile.Exists(clrModuleInfo.FileName))
                    {
                        // The module size is taken from the file length on disk, not from the
                        // in-memory image size used in UpdateLoadedModules.
                        var length = new FileInfo(clrModuleInfo.FileName).Length;
                        moduleInfo = new ModuleInfo(moduleBase, length, clrModuleInfo.FileName);
                        moduleInfo.PdbInfo.AddRange(PEUtils.ReadPdbInfoListFromPEImage(moduleInfo.LoadPath));
                        modulesByBaseAddress[moduleBase] = moduleInfo;
                    }
                }
            }
            // Returns the DAC result whether or not a module record was found.
            return result;
        }

        /// <summary>
        /// Gets the ready to run metadata by instruction pointer.
        /// </summary>
        /// <param name="instructionPointer">The instruction pointer.</param>
        /// <param name="moduleInfo">The module info.</param>
        /// <param name="methodSignature">The method signature.</param>
        /// <param name="methodToken">The method token.</param>
        /// <param name="ilOffset">The il offset.</param>
        /// <returns></returns>
        public bool GetReadyToRunMetadataByInstructionPointer(long instructionPointer, IModuleInfo moduleInfo, out string methodSignature, out uint methodToken, out uint ilOffset)
        {
            // Hands the lookup to R2rMetadataProvider without changing the arguments or the
            // result.
            return R2rMetadataProvider.GetMetadataByInstructionPointer(instructionPointer, moduleInfo, out methodSignature, out methodToken, out ilOffset);
        }

        /// <summary>
        /// Gets the address module info.
        /// </summary>
        /// <param name="instructionPointer">The address.</param>
        /// <returns></returns>
        public IModuleInfo GetModuleFromInstructionPointer(ulong instructionPointer)
        {
            // SymGetModuleBase64 returns 0 when no loaded module contains the address; only
            // modules already cached by base address can be returned.
            var moduleBase = (long)DbgHelp.SymGetModuleBase64(targetProcess.Handle, instructionPointer);
            if (moduleBase > 0 && modulesByBaseAddress.TryGetValue(moduleBase, out var result))
                return result;
            return null;
        }

        /// <summary>
        /// Attempt to find the module by text of instruction pointer name. (e.g. mscorlib!mscorlib_dll+0x22fc)
        /// </summary>
        /// <param name="frameName"></param>
        /// <returns></returns>
        public IModuleInfo GetModuleFromFrameName(string frameName)
        {
            if (string.IsNullOrWhiteSpace(frameName))
                return null;
            // Matching ignores case: the frame name and both module names are lower-cased before
            // the prefix checks.
            frameName = frameName.ToLowerInvariant();
            foreach (var info in modulesByBaseAddress.Values)
            {
                if (string.IsNullOrEmpty(info.LoadPath)) 
                    continue;
                var moduleName = Path.GetFileName(info.LoadPath)?.ToLowerInvariant();
                var shortName = Path.GetFileNameWithoutExtension(moduleName)?.ToLowerInvariant();
                // Returns the first cached module whose file name, with or without extension,
                // starts the frame name; for example "mscorlib!x" matches "mscorlib.dll" through
                // "mscorlib".
                if (frameName.StartsWith(moduleName) || frameName.StartsWith(shortName))
                    return info;
            }
            return null;
        }

        #region Native helpers

        private bool GetSymbolFromAddress(ulong address, out IMAGEHLP_SYMBOL64 symbol64)
        {
            var retValue = false;
            symbol64 = default;
            // DbgHelp needs SizeOfStruct and MaxNameLength set before the call; the unmanaged
            // buffer below has exactly the marshalled size of the structure.
            symbol64.SizeOfStruct = (uint)Marshal.SizeOf(symbol64);
            symbol64.MaxNameLength = 128;
            var symbol64payload = Marshal.AllocHGlobal(Marshal.SizeOf(symbol64));
            try
            {
                Marshal.StructureToPtr(symbol64, symbol64payload, false);
                ulong displacement = 0;
                retValue = DbgHelp.SymGetSymFromAddr64(targetProcess.Handle, address, displacement, symbol64payload);
                // The structure is copied back only on success; on failure the caller gets the
                // default value with the two size fields set.
                if (retValue)
                    symbol64 = Marshal.PtrToStructure<IMAGEHLP_SYMBOL64>(symbol64payload);
            }
            finally
            {
                // The finally block frees the unmanaged buffer even when marshalling or the native
                // call throws.
                Marshal.FreeHGlobal(symbol64payload);
            }
            return retValue;
        }

        private bool GetModuleNameFromAddress(ulong address, out string moduleName)
        {
            moduleName = null;
            var moduleNameBuilder = new System.Text.StringBuilder(512);
            var moduleHandle = new IntPtr((long)address);
            var retValue = Psapi.GetMappedFileNameW(targetProcess.Handle, moduleHandle, moduleNameBuilder, (uint)moduleNameBuilder.Capacity) != 0;
            if (retValue)
                moduleName = Path.GetFileName(moduleNameBuilder.ToString());
            return retValue;
        }

        /// <summary>
        /// Registered only when internalDebugging is set. It reads the data for each DbgHelp event
        /// code and returns false in every case.
        /// </summary>
        private bool SymbolRegisteredCallback(IntPtr hProcess, uint actionCode, IntPtr callbackData, IntPtr userContext)
        {
            switch (actionCode)
            {
                case CBA_DEFERRED_SYMBOL_LOAD_START:
                    {
                        var fileLoad = Marshal.PtrToStructure<IMAGEHLP_DEFERRED_SYMBOL_LOAD>(callbackData);
                        MiscExtensions.ByteArrayToUnicodeStr(fileLoad.FileName);
                        break;
                    }
                case CBA_DEFERRED_SYMBOL_LOAD_COMPLETE:
                    {
                        var fileLoad = Marshal.PtrToStructure<IMAGEHLP_DEFERRED_SYMBOL_LOAD>(callbackData);
                        MiscExtensions.ByteArrayToUnicodeStr(fileLoad.FileName);
                        break;
                    }
                case CBA_DEFERRED_SYMBOL_LOAD_FAILURE:
                    break;
                case CBA_READ_MEMORY:
                    {
                        var memoryRead = Marshal.PtrToStructure<IMAGEHLP_CBA_READ_MEMORY>(callbackData);
                        var result = Marshal.ReadInt32(memoryRead.BytesReadPtr);
                        break;
                    }
                case CBA_DEFERRED_SYMBOL_LOAD_CANCEL:
                    {
                        var fileLoad = Marshal.PtrToStructure<IMAGEHLP_DEFERRED_SYMBOL_LOAD>(callbackData);
                        MiscExtensions.ByteArrayToUnicodeStr(fileLoad.FileName);
                        break;
                    }
                case CBA_EVENT:
                    {
                        var eventData = Marshal.PtrToStructure<IMAGEHLP_CBA_EVENT>(callbackData);
                        var text = Marshal.PtrToStringUni(eventData.Desc);
                        text?.Trim();
                        break;
                    }
                case CBA_DEBUG_INFO:
                    {
                        var text = Marshal.PtrToStringUni(callbackData);
                        text?.Trim();
                        break;
                    }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Ends the symbol session whether or not disposing is true; DeInitSymbols itself does
        /// nothing when initialisation never completed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DeInitSymbols();
        }
    }
}
