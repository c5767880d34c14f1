/*
 * Reaches the simulation support server module and a native engine library to list a model's pins,
 * and keeps model text in temporary .mdl files. SimSupportServer fetches the "SIM" module from the
 * client on first use, starting the server if it is not loaded, and caches it in a static field.
 * GetModelPins loads SimDataEngine.dll once and binds three exports to delegates. On each call it
 * creates a native element, reads the element's pin strings, then releases it. TryGetSimModelFile
 * works only with the file system and uses neither the server nor the native library.
 */
namespace Melnotro.Melmedex.Exporter.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;

    public static class SimSupport
    {
        #region Constant Definitions

        public const string CSimSupportServerName = "SIM";
        public const string CSimulationGenericsLibraryName = "Simulation Generic Components";
        public const string CSimulationGenericsLibraryFileName = "Simulation Generic Components.IntLib";
        /// <summary>
        /// Passed as the model type to CreateElement.
        /// </summary>
        private const int CElemTypeUnknown = -1;

        #endregion

        #region Global Object Fields

        // SIM Server
        private static Rt_AdvSim.ISimSupportServerModule simSupportServer;

        // Method delegates
        private static CreateElementDelegate createElementMethod;
        /// <summary>
        /// All three delegates are assigned together in GetModelPins, so a non-null
        /// createElementMethod implies the other two are bound as well.
        /// </summary>
        private static GetModelPinsDelegate getModelPinsMethod;
        private static ReleaseElementDelegate releaseElementMethod;

        #endregion

        #region Global Object Properties

        public static Rt_AdvSim.ISimSupportServerModule SimSupportServer
        {
            get
            {
                // The lookup runs only while nothing is cached and a client exists; if the cast
                // below yields null, the next access tries again.
                if (simSupportServer is null && DXP.GlobalVars.Client is not null)
                {
                    // Get the module
                    var serverModule = DXP.GlobalVars.Client.GetServerModuleByName(CSimSupportServerName);

                    // If not loaded, start the server
                    if (serverModule is null)
                    {
                        // Looks the module up again after starting the server; if it is still
                        // missing, the property returns null.
                        DXP.GlobalVars.Client.StartServer(CSimSupportServerName);
                        serverModule = DXP.GlobalVars.Client.GetServerModuleByName(CSimSupportServerName);
                    }

                    // The "as" cast gives null, not an exception, when the module does not
                    // implement the interface.
                    simSupportServer = serverModule as Rt_AdvSim.ISimSupportServerModule;
                }
                return simSupportServer;
            }
        }

        #endregion

        #region Library Functions

        /// <summary>
        /// Returns the pin names the native engine parses from the model text; the first call loads
        /// SimDataEngine.dll from the Melnotro system folder.
        /// </summary>
        public static string[] GetModelPins(string modelName, string modelText)
        {
            // createElementMethod doubles as the "library loaded" flag for all three delegates.
            if (createElementMethod is null)
            {
                // The path is built by plain concatenation, so MelnotroSystemPath must already end
                // with a directory separator.
                var libHandle = LoadLibrary($"{DXP.Utils.MelnotroSystemPath}SimDataEngine.dll");

                createElementMethod = Marshal.GetDelegateForFunctionPointer<CreateElementDelegate>(GetProcAddress(libHandle, "CreateElement"));
                getModelPinsMethod = Marshal.GetDelegateForFunctionPointer<GetModelPinsDelegate>(GetProcAddress(libHandle, "GetModelPins"));
                releaseElementMethod = Marshal.GetDelegateForFunctionPointer<ReleaseElementDelegate>(GetProcAddress(libHandle, "ReleaseElement"));
            }
            // Creates a native element with type -1 and an empty syntax name.
            var element = createElementMethod(modelName, CElemTypeUnknown, modelText, "");
            // Returns a pointer to an array of string pointers, with its length in pinsNumber.
            var pins = getModelPinsMethod(element, out var pinsNumber);
            // ToArray forces the lazy iterator to copy every string into managed memory before the
            // element is released on the next line.
            var pinNames = GetAnsiStringsFromPointer(pins, (int)pinsNumber).ToArray();
            releaseElementMethod(element);
            return pinNames;
        }

        /// <summary>
        /// Create a string from pointer to ANSI array of strings
        /// </summary>
        /// <param name="pointer">Pointer to strings</param>
        /// <param name="count">Strings count</param>
        /// <returns>
        /// <see cref="String"/>
        /// </returns>
        private static IEnumerable<string> GetAnsiStringsFromPointer(IntPtr pointer, int count)
        {
            // Runs lazily, reading nothing until enumerated; a count of 0 yields an empty
            // sequence.
            for (var i = 0; i < count; i++)
            {
                // Reads the pointer-sized slot i; with 8-byte pointers, i = 2 reads at byte offset
                // 16.
                var offset = Marshal.ReadIntPtr(pointer, Marshal.SizeOf(typeof(IntPtr)) * i);
                yield return Marshal.PtrToStringAnsi(offset);
            }
        }

        /// <summary>
        /// Check for existing _sim_ .mdl file and
        /// create temporary file without underlying model if not found
        /// </summary>
        /// <param name="modelName">Model name</param>
        /// <param name="text">Model text</param>
        /// <param name="modelFilePath">Output model temporary file path</param>
        /// <param name="newFileCreated"><see langword="true"/> if new model temporary file created</param>
        /// <returns><see langword="true"/> if model temporary file path is not empty</returns>
        public static bool TryGetSimModelFile(string modelName, string modelText, out string modelFilePath, out bool newFileCreated)
        {
            // Both out values are set first because the method can return early.
            modelFilePath = string.Empty;

            newFileCreated = false;

            // Null or empty text yields false, and no file is created.
            if (string.IsNullOrEmpty(modelText))
            {
                return false;
            }

            // Check model temporary file
            var simFilePath = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(modelName, ".mdl"));

            if (File.Exists(simFilePath))
            {
                var fileText = File.ReadAllText(simFilePath);

                // The comparison is culture-sensitive, not ordinal. Matching content is reused as
                // is, so newFileCreated stays false.
                if (string.Equals(modelText, fileText, StringComparison.InvariantCulture))
                {
                    modelFilePath = simFilePath;
                    return true;
                }

                // Differing content is written to a path obtained from
                // GeneralHelper.GetUniqueFilePath based on the existing one.
                modelFilePath = GeneralHelper.GetUniqueFilePath(simFilePath);
            }
            else
            {
                modelFilePath = simFilePath;
            }

            // WriteAllText creates the file, or replaces it if it already exists.
            File.WriteAllText(modelFilePath, modelText);

            newFileCreated = true;
            return true;
        }

        #endregion

        #region Unmanaged methods

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lplibfileName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hmodule, [MarshalAs(UnmanagedType.LPStr)] string lpprocName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr module);

        #endregion

        #region Call convention delegates

        /// <summary>
        /// StdCall and LPStr marshalling must match the native exports; strings are passed as ANSI.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate IntPtr CreateElementDelegate(
            [param: MarshalAs(UnmanagedType.LPStr)] string modelName,
            int modelType,
            [param: MarshalAs(UnmanagedType.LPStr)] string text,
            [param: MarshalAs(UnmanagedType.LPStr)] string syntaxName);

        /// <summary>
        /// The pin count comes back through the out parameter, as a uint.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate IntPtr GetModelPinsDelegate(IntPtr element, out uint pinsNumber);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        internal delegate void ReleaseElementDelegate(IntPtr element);

        #endregion
    }
}
