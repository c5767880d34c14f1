/*
 * Binds optional native exports and managed methods once, during type initialization, and exposes
 * each through a static wrapper that returns a neutral value (false, null, an empty list, zero or
 * an empty string) when its target could not be bound. Native functions are found with LoadLibrary
 * and GetProcAddress, in the host executable and in DLLs under the DXP.Utils system path, and are
 * wrapped as StdCall delegates. Managed ones come from assemblies loaded by path and are reached
 * by reflection. Static field initializers run before the static constructor, so the
 * reflection-bound members are resolved first. Native string arrays are copied into managed lists
 * before a wrapper returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using static Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils;
using DXP;

namespace NetlistGenerator.Helpers
{
    /// <summary>
    /// This class contains imports to external C# and C++ functions.
    /// </summary>
    public static class Imports
    {
        #region C++ imports
        /// <summary>
        /// Each delegate signature must match its native export exactly, since
        /// GetDelegateForFunctionPointer cannot check it; strings cross as BSTRs unless marked
        /// otherwise.
        /// </summary>
        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        private delegate bool VfsFileExistsDelegate([MarshalAs(UnmanagedType.BStr)] string path);

        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        private delegate void GetModelFileTextDelegate([MarshalAs(UnmanagedType.BStr)] string path, [MarshalAs(UnmanagedType.BStr)] out string result);

        /// <summary>
        /// Text and model name go in; the native side fills four pointers to arrays of UTF-16
        /// string pointers, with their element counts in the matching out uint parameters.
        /// </summary>
        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        private delegate void ExtractModelWithDependenciesDelegate([MarshalAs(UnmanagedType.BStr)] string text,
            [MarshalAs(UnmanagedType.BStr)] string modelName, int modelType, out IntPtr modelsPtr, out IntPtr subcktsPtr, out IntPtr paramsPtr, out IntPtr funcsPtr,
            out uint modelsNumber, out uint subcktsNumber, out uint paramsNumber, out uint funcsNumber);

        /// <summary>
        /// Returns a pointer to an array of ANSI string pointers and writes its length to
        /// totalParams.
        /// </summary>
        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        private delegate IntPtr GetDoubleConstantsListDelegate(out uint totalParams);

        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        private delegate IntPtr GetComplexConstantsListDelegate(out uint totalParams);

        /// <summary>
        /// Unlike the other imports, the text is marshaled as a null-terminated ANSI string.
        /// </summary>
        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        private delegate double ParseConstDoubleDelegate([MarshalAs(UnmanagedType.LPStr)] string text);

        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        private delegate void DoubleToStringDelegate(double value, [MarshalAs(UnmanagedType.BStr)] out string result);

        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        private delegate void GetCodeModelsGeneratorDelegate([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument document, [MarshalAs(UnmanagedType.BStr)] string parameters,
                                            [MarshalAs(UnmanagedType.Interface)] out ICodeModelsGenerator result);

        /// <summary>
        /// Assigned only in the static constructor and left null when an export is not found; every
        /// public wrapper checks for null before calling.
        /// </summary>
        private static readonly VfsFileExistsDelegate VfsFileExistsMethod;
        private static readonly GetModelFileTextDelegate GetModelFileTextMethod;
        private static readonly ExtractModelWithDependenciesDelegate ExtractModelWithDependenciesMethod;
        private static readonly GetDoubleConstantsListDelegate GetDoubleConstantsListMethod;
        private static readonly GetComplexConstantsListDelegate GetComplexConstantsListMethod;
        private static readonly ParseConstDoubleDelegate ParseConstDoubleMethod;
        private static readonly DoubleToStringDelegate DoubleToStringMethod;
        private static readonly GetCodeModelsGeneratorDelegate GetCodeModelsGeneratorMethod;

        /// <summary>
        /// Returns zero when the library cannot be loaded; no library is freed here, so loaded
        /// handles and their function pointers stay valid for the process.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr LoadLibrary(string libname);

        /// <summary>
        /// DllImport's default ANSI marshaling matches GetProcAddress, which takes export names
        /// only as ANSI strings.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr GetProcAddress(IntPtr moduleHandle, string name);
        #endregion

        #region C# and Other imports

        /// <summary>
        /// Loaded at type initialisation; a missing assembly file, type or method only leaves the
        /// delegate null.
        /// </summary>
        private static readonly Type DocumentViewsExportFunctionsType =
            LoadFrom(DXP.Utils.MelnotroSystemPath + "DocumentViews\\Melnotro.Simulation.Common.DocumentViews.dll")?.
                GetType("Melnotro.Simulation.Common.DocumentViews.ExportFunctions");

        /// <summary>
        /// Bound with CreateDelegate to a static method found by name; CreateDelegate throws if
        /// that method's signature does not fit, which would surface from type initialization.
        /// </summary>
        private delegate double GetSignalFrequencyDelegate(object component);

        /// <summary>
        /// A null type or a method that is not found leaves the property null through the ?. chain.
        /// </summary>
        private static GetSignalFrequencyDelegate GetSignalFrequencyPtr { get; } =
            (GetSignalFrequencyDelegate)DocumentViewsExportFunctionsType?.GetMethod("GetSignalFrequency")?.
            CreateDelegate(typeof(GetSignalFrequencyDelegate));

        private delegate object[] GetSmokeParametersDelegate(bool calculateValues, bool collectNetNames);

        private static GetSmokeParametersDelegate GetSmokeParametersPtr { get; } =
            (GetSmokeParametersDelegate)DocumentViewsExportFunctionsType?.GetMethod("GetSmokeParameters")?.
            CreateDelegate(typeof(GetSmokeParametersDelegate));

        /// <summary>
        /// Each of the assembly, type and method fields carries null forward from the previous
        /// step, so a missing SimModel.dll leaves GetModelFileLocationMethod null.
        /// </summary>
        private static readonly Assembly SimModelAssembly =
            LoadFrom(DXP.Utils.MelnotroSystemPath + "SimModel.dll");
        private static readonly Type SimModelExportFunctionsType = SimModelAssembly?.GetType("SimModel.ExportFunctions");
        private static readonly MethodInfo GetModelFileLocationMethod =
            SimModelExportFunctionsType?.GetMethod("GetModelFileLocation");

        /// <summary>
        /// Same null chain for the cache assembly, its type and the GetCachedModels method.
        /// </summary>
        private static readonly Assembly SimModelCacheAssembly =
            LoadFrom(DXP.Utils.MelnotroSystemPath + "SimModelCache.dll");
        private static readonly Type DM_DocumentCacheType = SimModelCacheAssembly?.GetType("SimModelCache.DM_DocumentCache");
        private static readonly MethodInfo GetCachedModelsMethod = DM_DocumentCacheType?.GetMethod("GetCachedModels");

        /// <summary>
        /// Only a missing file is turned into null; any other load failure, such as a bad image,
        /// escapes and makes type initialization fail.
        /// </summary>
        private static Assembly LoadFrom(string path)
        {
            try
            {
                return Assembly.LoadFrom(path);
            }
            catch (System.IO.FileNotFoundException)
            {
                return null;
            }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Relies on DXP.GlobalVars.Client being assigned before any Imports member is first used,
        /// as Callback.Initialize does, because the last lookup reads product info through it.
        /// </summary>
        static Imports()
        {
            // Load unmanaged functions
            IntPtr vfsFileExistsPointer = GetProcAddress(Process.GetCurrentProcess().MainModule?.BaseAddress ?? IntPtr.Zero, "VFSAPI_VFS_FileExists");
            // A module handle is its base address, so the preceding lookup searches the host
            // executable's own exports; a null MainModule passes zero instead of a handle.
            if (vfsFileExistsPointer != IntPtr.Zero)
            {
                VfsFileExistsMethod = Marshal.GetDelegateForFunctionPointer
                    <VfsFileExistsDelegate>(vfsFileExistsPointer);
            }

            // The LoadLibrary handle goes straight into GetProcAddress; only the resulting
            // function pointer is checked.
            IntPtr getTextPointer = GetProcAddress(LoadLibrary(DXP.Utils.MelnotroSystemPath + "SimSupport.dll"), "GetModelFileText");
            if (getTextPointer != IntPtr.Zero)
            {
                GetModelFileTextMethod = Marshal.GetDelegateForFunctionPointer
                    <GetModelFileTextDelegate>(getTextPointer);
            }

            // One handle serves the three data-engine lookups that follow.
            IntPtr dataEngine = LoadLibrary(DXP.Utils.MelnotroSystemPath + "SimDataEngine.dll");

            IntPtr extractModelWithDependenciesPointer = GetProcAddress(dataEngine, "ExtractModelWithDependenciesToVectors");
            if (extractModelWithDependenciesPointer != IntPtr.Zero)
            {
                ExtractModelWithDependenciesMethod = Marshal.GetDelegateForFunctionPointer
                    <ExtractModelWithDependenciesDelegate>(extractModelWithDependenciesPointer);
            }

            IntPtr getDoubleConstantsListPointer = GetProcAddress(dataEngine, "GetDoubleConstantsList");
            if (getDoubleConstantsListPointer != IntPtr.Zero)
            {
                GetDoubleConstantsListMethod = Marshal.GetDelegateForFunctionPointer
                    <GetDoubleConstantsListDelegate>(getDoubleConstantsListPointer);
            }

            IntPtr getComplexConstantsListPointer = GetProcAddress(dataEngine, "GetComplexConstantsList");
            if (getComplexConstantsListPointer != IntPtr.Zero)
            {
                GetComplexConstantsListMethod = Marshal.GetDelegateForFunctionPointer
                    <GetComplexConstantsListDelegate>(getComplexConstantsListPointer);
            }

            IntPtr parseConstDoublePointer = GetProcAddress(dataEngine, "ParseConstDouble");
            if (parseConstDoublePointer != IntPtr.Zero)
            {
                ParseConstDoubleMethod = Marshal.GetDelegateForFunctionPointer
                    <ParseConstDoubleDelegate>(parseConstDoublePointer);
            }

            IntPtr doubleToStringPointer = GetProcAddress(LoadLibrary(DXP.Utils.MelnotroSystemPath + "SimView.dll"), "DoubleToString");
            if (doubleToStringPointer != IntPtr.Zero)
            {
                DoubleToStringMethod = Marshal.GetDelegateForFunctionPointer
                    <DoubleToStringDelegate>(doubleToStringPointer);
            }

            // Reads the extension's folder name from the "Features" section of the client's
            // product info.
            DXP.IClientHelper.ProductInfo(DXP.GlobalVars.Client).TryGetValue("Features", "MixedSimExtensionName", out string mixedSimExtensionName);
            // The library path is the extensions folder, then that name, then "\OUT_AdvSim.dll";
            // only the final function pointer is checked.
            IntPtr getCodeModelsGeneratorPointer = GetProcAddress(LoadLibrary(DXP.IClientHelper.GetClientAPI(DXP.GlobalVars.Client).SpecialFolder_MelnotroExtensions() + mixedSimExtensionName + "\\OUT_AdvSim.dll"), "GetCodeModelsGenerator");
            if (getCodeModelsGeneratorPointer != IntPtr.Zero)
            {
                GetCodeModelsGeneratorMethod = Marshal.GetDelegateForFunctionPointer
                    <GetCodeModelsGeneratorDelegate>(getCodeModelsGeneratorPointer);
            }
        }


        public static bool VfsFileExists(string path)
        {
            // False both when the export was not found and when the native check reports no file.
            return VfsFileExistsMethod != null && VfsFileExistsMethod(path);
        }

        public static string GetFileText(string path)
        {
            string result = null;
            // result stays null when the export is unbound.
            GetModelFileTextMethod?.Invoke(path, out result);

            return result;
        }

        public static void ExtractModelWithDependencies(string text, string modelName, out List<string> models, out List<string> subckts,
            out List<string> parameters, out List<string> functions)
        {
            // Without the native extractor, all four lists come back empty, never null.
            if (ExtractModelWithDependenciesMethod == null)
            {
                models = new List<string>();
                subckts = new List<string>();
                parameters = new List<string>();
                functions = new List<string>();

                return;
            }

            // Null inputs become empty strings before marshaling, and -1 is passed as the model
            // type.
            ExtractModelWithDependenciesMethod(text ?? string.Empty, modelName ?? string.Empty, -1, 
                out IntPtr modelsPtr, out IntPtr subcktsPtr, out IntPtr paramsPtr, out IntPtr funcsPtr,
                out uint modelsNumber, out uint subcktsNumber, out uint paramsNumber, out uint funcsNumber);

            // Counts come from the native call; a zero count yields an empty list without reading
            // its pointer.
            models = GetUniStringsFromPointer(modelsPtr, modelsNumber);
            subckts = GetUniStringsFromPointer(subcktsPtr, subcktsNumber);
            parameters = GetUniStringsFromPointer(paramsPtr, paramsNumber);
            functions = GetUniStringsFromPointer(funcsPtr, funcsNumber);
        }

        public static List<string> GetSimulationConstants()
        {
            // "frequency" and "time" are always present, ahead of any native names.
            var result = new List<string>
            {
                "frequency",
                "time"
            };

            if (GetDoubleConstantsListMethod != null)
            {
                var namesPtr = GetDoubleConstantsListMethod(out uint doubleConstantsCount);
                result.AddRange(GetAnsiStringsFromPointer(namesPtr, doubleConstantsCount));
            }

            if (GetComplexConstantsListMethod != null)
            {
                var namesPtr = GetComplexConstantsListMethod(out uint complexConstantsCount);
                result.AddRange(GetAnsiStringsFromPointer(namesPtr, complexConstantsCount));
            }

            // Distinct keeps the first occurrence in order, so if a native list also returns
            // "time", the result still starts "frequency", "time", with the duplicate dropped.
            return result.Distinct().ToList();
        }

        /// <summary>
        /// Reads count pointer-sized entries from the array at pointer, then reads each entry as a
        /// null-terminated UTF-16 string; the count is cast to int for Marshal.Copy.
        /// </summary>
        private static List<string> GetUniStringsFromPointer(IntPtr pointer, uint count)
        {
            var result = new List<string>();

            // Returning here means the pointer is not read when count is zero.
            if (count == 0)
            {
                return result;
            }
            
            IntPtr[] arrayOut = new IntPtr[count];
            Marshal.Copy(pointer, arrayOut, 0, (int)count);

            for (var i = 0; i < count; i++)
            {
                result.Add(Marshal.PtrToStringUni(arrayOut[i]));
            }

            return result;
        }

        /// <summary>
        /// Same as GetUniStringsFromPointer, but each entry is decoded as a null-terminated ANSI
        /// string.
        /// </summary>
        private static List<string> GetAnsiStringsFromPointer(IntPtr pointer, uint count)
        {
            var result = new List<string>();

            if (count == 0)
            {
                return result;
            }

            IntPtr[] arrayOut = new IntPtr[count];
            Marshal.Copy(pointer, arrayOut, 0, (int)count);

            for (var i = 0; i < count; i++)
            {
                result.Add(Marshal.PtrToStringAnsi(arrayOut[i]));
            }

            return result;
        }

        public static double StringToDouble(string text)
        {
            // Null or empty text, or an unbound parser, yields 0, so callers cannot tell these
            // cases apart from a parsed zero.
            return ParseConstDoubleMethod != null && !string.IsNullOrEmpty(text) ? ParseConstDoubleMethod(text) : 0;
        }

        /// <summary>
        /// Native formatting is tried first; a null or empty result falls back to invariant-culture
        /// formatting.
        /// </summary>
        public static string DoubleToSpiceString(double value)
        {
            string result = null;
            if (DoubleToStringMethod != null)
            {
                DoubleToStringMethod(value, out result);
            }

            if (string.IsNullOrEmpty(result))
            {
                result = value.ToString(CultureInfo.InvariantCulture);
            }

            // Every comma becomes a dot, so a result such as "2,5" reads "2.5".
            return result.Replace(',', '.');
        }

        public static ICodeModelsGenerator GetCodeModelsGenerator(RT_Workspace.IDocument document, string parameters)
        {
            // Null when the export is unbound or when the native call sets no generator.
            ICodeModelsGenerator result = null;
            GetCodeModelsGeneratorMethod?.Invoke(document, parameters, out result);

            return result;
        }

        public static double GetSignalFrequency(RT_Workspace.IComponent component)
        {
            // Returns 0 when the DocumentViews method was not bound.
            return GetSignalFrequencyPtr?.Invoke(component) ?? 0;
        }

        public static List<SmokeParameterInfo> GetSmokeParameters(bool calculateValues, bool collectNetNames)
        {
            // Each returned object is converted with SmokeParameterInfo.CastFromObject; an unbound
            // method yields an empty list, never null.
            return (GetSmokeParametersPtr != null) ? GetSmokeParametersPtr(calculateValues, collectNetNames).Select(SmokeParameterInfo.CastFromObject).ToList() : new List<SmokeParameterInfo>();
        }

        /// <summary>
        /// Arguments are passed positionally, so their order must match the reflected method's
        /// parameter list.
        /// </summary>
        public static string GetModelFileLocation(bool useComponentLibrary, RT_Library.TLibIdentifierKind libIdentifierKind, string libraryIdentifier, string designItemID, string modelName, string modelLocation,
            string cachedLocation, bool useIntAndDbLibrary)
        {
            try
            {
                // SimModelAssembly is passed as the invocation target; a null or non-string result
                // maps to an empty string.
                return GetModelFileLocationMethod?.Invoke(SimModelAssembly, new object[]
                {
                useComponentLibrary, libIdentifierKind, libraryIdentifier, designItemID, modelName, modelLocation, cachedLocation, useIntAndDbLibrary
                }) as string ?? string.Empty;
            }
            catch (Exception)
            {
                // Reflection wraps exceptions from the called method in TargetInvocationException;
                // this catch turns those and binding errors into an empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// Same reflection pattern as GetModelFileLocation: a null result, a non-string result and
        /// any exception all give an empty string.
        /// </summary>
        public static string GetCachedModels(RT_Workspace.IDocument doc, List<string> requestedModels)
        {
            try
            {
                return GetCachedModelsMethod?.Invoke(SimModelCacheAssembly, new object[] { doc, requestedModels }) as string ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
