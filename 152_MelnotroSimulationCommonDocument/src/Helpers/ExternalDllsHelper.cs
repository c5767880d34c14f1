/*
 * Wraps a native simulation data engine and several managed extension assemblies behind static
 * methods that return plain .NET values. The native calls hand back counts plus pointers to arrays
 * of string pointers or of integers. The shared GetStringsFromPointer and GetIntsFromPointer
 * helpers turn these into lazily read sequences. Two caches, the wave-group table and the default
 * measurement parameters by type, are built on first use from data read once from the engine.
 * Managed exports are reached by reflection: assemblies load during static initialization and
 * methods are looked up by name. Each wrapper then returns an empty or default result, or does
 * nothing, when its target is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Verification;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
    internal static class ExternalDllsHelper
    {
        #region External dll

        #region SimView.dll

        #region Output Signals

        /// <summary>
        /// Yields a count and two parallel arrays for the given prefix: name pointers and category
        /// values. The wrapper below reads both with the same count.
        /// </summary>
        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetDoubleOutputParamNames")]
        private static extern void GetDoubleOutputParamNames(char prefix, out uint total_params,
            out IntPtr param_names, out IntPtr param_categories);

        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetComplexOutputParamNames")]
        private static extern void GetComplexOutputParamNames(char prefix, out uint total_params,
            out IntPtr param_names, out IntPtr param_categories);

        /// <summary>
        /// PreserveSig is false, so a failing native HRESULT is raised as an exception instead of
        /// being returned, and the BStr result becomes a managed string.
        /// </summary>
        [DllImport(@"System\SimView.dll", PreserveSig = false)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public static extern string DoubleToString(double value);

        /// <summary>
        /// Takes the text as a narrow ANSI string; ParseConstDoubleEx below takes wide text and
        /// also reports an error-text pointer.
        /// </summary>
        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "ParseConstDouble")]
        private static extern double ParseConstDouble([MarshalAs(UnmanagedType.LPStr)] string text);

        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Unicode, EntryPoint = "ParseConstDoubleEx")]
        private static extern double ParseConstDoubleEx([MarshalAs(UnmanagedType.LPWStr)] string text, out IntPtr errorTextPtr);

        /// <summary>
        /// The text goes in as a BSTR, and the name and value arrays that come back are read as
        /// UTF-16 strings by GetNsxGlobalParameters.
        /// </summary>
        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Unicode, EntryPoint = "CollectAllGlobalParameters")]
        private static extern bool CollectAllGlobalParameters([MarshalAs(UnmanagedType.BStr)] string text,
            out uint parametersNumber, out IntPtr parameterNamesPtr, out IntPtr parameterValuesPtr);

        /// <summary>
        /// The result is marshalled as a one-byte bool, and the names and expressions as arrays of
        /// ANSI strings. messenger_proc is a native-callable function pointer taking an index and a
        /// wide-string message.
        /// </summary>
        [DllImport(@"System\SimDataEngine.dll")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool ParseSetOfExpressions(
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] names,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] expressions,
            int count,
            [MarshalAs(UnmanagedType.LPArray)] double[] values,
            [MarshalAs(UnmanagedType.FunctionPtr)] MessengerProc messenger_proc);

        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetCategories")]
        private static extern void GetCategories(out uint number, out IntPtr names);

        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetDoubleFuncListForCategory")]
        private static extern void GetDoubleFuncListForCategory(uint category, out uint funcsNumber, out IntPtr funcNames);

        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetComplexFuncListForCategory")]
        private static extern void GetComplexFuncListForCategory(uint category, out uint funcsNumber, out IntPtr funcNames);

        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetOutputVariableCategories")]
        private static extern void GetOutputVariableCategories(out uint number, out IntPtr names);

        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetDoubleConstantsList")]
        private static extern IntPtr GetDoubleConstantsList(out uint total_params);

        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetComplexConstantsList")]
        private static extern IntPtr GetComplexConstantsList(out uint total_params);

        /// <summary>
        /// Unicode charset with TBStr sends the netlist as a BSTR. Errors come back as a pointer
        /// plus count, and digital nodes as parallel name and kind arrays with a signed count.
        /// </summary>
        [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Unicode, EntryPoint = "VerifyNetlistTextWithDigitalNodes")]
        private static extern void VerifyNetlistTextWithDigitalNodes([MarshalAs(UnmanagedType.TBStr)] string text, out IntPtr errorsPtr, out uint errorsNumber,
            out IntPtr digitalNodeNamesPtr, out IntPtr digitalNodeKindsPtr, out int digitalNodesNumber);

        /// <summary>
        /// Pairs names with categories by position: the n-th name belongs to the n-th category
        /// value. Both sequences read native memory only when enumerated.
        /// </summary>
        public static Tuple<IEnumerable<string>, IEnumerable<int>> GetDoubleOutputParamNames(char spice_prefix)
        {
            uint total;
            IntPtr paramNamesPtr;
            IntPtr paramCategoriesPtr;
            GetDoubleOutputParamNames(spice_prefix, out total, out paramNamesPtr, out paramCategoriesPtr);
            return new Tuple<IEnumerable<string>, IEnumerable<int>>(GetStringsFromPointer(paramNamesPtr, (int)total), GetIntsFromPointer(paramCategoriesPtr, (int)total));
        }

        public static Tuple<IEnumerable<string>, IEnumerable<int>> GetComplexOutputParamNames(char spice_prefix)
        {
            uint total;
            IntPtr paramNamesPtr;
            IntPtr paramCategoriesPtr;
            GetComplexOutputParamNames(spice_prefix, out total, out paramNamesPtr, out paramCategoriesPtr);
            return new Tuple<IEnumerable<string>, IEnumerable<int>>(GetStringsFromPointer(paramNamesPtr, (int)total), GetIntsFromPointer(paramCategoriesPtr, (int)total));
        }

        /// <summary>
        /// Copies count pointers from the array at pointer into a managed array, then decodes each
        /// as an ANSI string. As an iterator, none of this runs until the sequence is enumerated,
        /// and it runs again on each enumeration, so the native arrays must still be valid at that
        /// time. A zero count ends the sequence without touching pointer.
        /// </summary>
        private static IEnumerable<string> GetStringsFromPointer(IntPtr pointer, int count)
        {
            if (count == 0)
                yield break;
            var ptrs = new IntPtr[count];

            Marshal.Copy(pointer, ptrs, 0, count);
            for (var i = 0; i < count; i++)
                yield return Marshal.PtrToStringAnsi(ptrs[i]);
        }

        /// <summary>
        /// Reads the i-th value at byte offset i*4: for a count of 3 that is offsets 0, 4 and 8. It
        /// is lazy in the same way as GetStringsFromPointer.
        /// </summary>
        private static IEnumerable<int> GetIntsFromPointer(IntPtr pointer, int count)
        {
            if (count == 0)
                yield break;

            for (var i = 0; i < count; i++)
                yield return Marshal.ReadInt32(pointer, i * sizeof(int));
        }

        /// <summary>
        /// Any comma in the engine's text becomes a period, so "2,5" is returned as "2.5".
        /// </summary>
        public static string DoubleToSpiceString(double value)
        {
            return DoubleToString(value).Replace(',', '.');
        }

        /// <summary>
        /// Null or empty text yields 0.0 without calling the engine; any other text goes to the
        /// ANSI parser.
        /// </summary>
        public static double StringToDouble(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0.0;
            }
            return ParseConstDouble(text);
        }

        /// <summary>
        /// Uses the wide-string parser. The error-text pointer it reports is discarded, so callers
        /// see only the returned number.
        /// </summary>
        public static double StringToDoubleNaN(string text)
        {
            IntPtr ptrError;
            return ParseConstDoubleEx(text, out ptrError);
        }

        /// <summary>
        /// Builds the full text through DocumentHelper, lets the engine collect the global
        /// parameters in it, then pairs the n-th name pointer with the n-th value pointer. Unlike
        /// GetStringsFromPointer, these strings are read as UTF-16 and copied eagerly into the
        /// list. A null document, empty text or a zero count gives an empty list.
        /// </summary>
        public static List<GlobalParameter> GetNsxGlobalParameters(IDocument document)
        {
            var result = new List<GlobalParameter>();
            if (document == null) return result;
            var nsxText = DocumentHelper.GetTotalNsxText(document);
            if (string.IsNullOrEmpty(nsxText)) return result;
            uint parametersNumber;
            IntPtr parametersNamePtr, parametersValuePtr;
            CollectAllGlobalParameters(nsxText, out parametersNumber, out parametersNamePtr,
                out parametersValuePtr);
            if (parametersNumber != 0)
            {
                IntPtr[] namePtrs = new IntPtr[parametersNumber];
                Marshal.Copy(parametersNamePtr, namePtrs, 0, namePtrs.Length);
                IntPtr[] valuePtrs = new IntPtr[parametersNumber];
                Marshal.Copy(parametersValuePtr, valuePtrs, 0, valuePtrs.Length);
                for (int i = 0; i < namePtrs.Length; ++i)
                {
                    string name = Marshal.PtrToStringUni(namePtrs[i]);
                    string value = Marshal.PtrToStringUni(valuePtrs[i]);
                    result.Add(new GlobalParameter { Name = name, Value = value });
                }
            }
            return result;
        }

        /// <summary>
        /// Callback shape the engine calls with an index and a wide-string message.
        /// </summary>
        private delegate void MessengerProc(int n, [MarshalAs(UnmanagedType.LPWStr)] string message);

        /// <summary>
        /// Passes names.Length as the count, so expressions and values are indexed over the same
        /// range as names. The callback stores each message in errors at the index it receives; an
        /// index outside errors is dropped, so with 3 slots a message for index 5 is ignored. The
        /// native bool result is returned unchanged.
        /// </summary>
        public static bool ParseSetOfExpressions(string[] names, string[] expressions, double[] values, string[] errors)
        {
            MessengerProc messenger = (int n, string message) =>
            {
                if (0 <= n && n < errors.Length)
                {
                    errors[n] = message;
                }
            };
            return ParseSetOfExpressions(names, expressions, names.Length, values, messenger);
        }

        /// <summary>
        /// This and the list getters below each take a count and a pointer array from the engine
        /// and return them through the lazy ANSI reader.
        /// </summary>
        public static IEnumerable<string> GetFunctionCategories()
        {
            uint categoryNumber;
            IntPtr names;
            GetCategories(out categoryNumber, out names);
            return GetStringsFromPointer(names, (int)categoryNumber);
        }

        public static IEnumerable<string> GetDoubleFuncList(int category)
        {
            uint paramNumber;
            IntPtr paramNames;
            GetDoubleFuncListForCategory((uint)category, out paramNumber, out paramNames);
            return GetStringsFromPointer(paramNames, (int)paramNumber);
        }

        public static IEnumerable<string> GetComplexFuncList(int category)
        {
            uint paramNumber;
            IntPtr paramNames;
            GetComplexFuncListForCategory((uint)category, out paramNumber, out paramNames);
            return GetStringsFromPointer(paramNames, (int)paramNumber);
        }

        public static IEnumerable<string> GetOutputVariableCategories()
        {
            uint categoryNumber;
            IntPtr names;
            GetOutputVariableCategories(out categoryNumber, out names);
            return GetStringsFromPointer(names, (int)categoryNumber);
        }

        /// <summary>
        /// Here the name array is the native return value, and the count comes back through the out
        /// parameter.
        /// </summary>
        public static IEnumerable<string> GetDoubleConstantsList()
        {
            uint paramNumber;
            IntPtr paramNames = GetDoubleConstantsList(out paramNumber);
            return GetStringsFromPointer(paramNames, (int)paramNumber);
        }

        public static IEnumerable<string> GetComplexConstantsList()
        {
            uint paramNumber;
            IntPtr paramNames = GetComplexConstantsList(out paramNumber);
            return GetStringsFromPointer(paramNames, (int)paramNumber);
        }

        /// <summary>
        /// Error pointer and count are handed to the caller undecoded. Digital nodes are built by
        /// zipping names with kinds by position, lazily, so nothing is read from native memory
        /// until the result is enumerated.
        /// </summary>
        public static IEnumerable<DigitalNode> VerifyNetlistTextWithDigitalNodes(string netlistText, out IntPtr errorsPtr, out uint errorsNumber)
        {
            IntPtr namesPtr, kindsPtr;
            int digitNodesNumber;
            VerifyNetlistTextWithDigitalNodes(netlistText, out errorsPtr, out errorsNumber, out namesPtr, out kindsPtr, out digitNodesNumber);

            var names = GetStringsFromPointer(namesPtr, digitNodesNumber);
            var kinds = GetIntsFromPointer(kindsPtr, digitNodesNumber);
            return names.Zip(kinds, (name, kind) => new DigitalNode { Name = name, Kind = kind });
        }

        #endregion

        #region WaveGroups

        /// <summary>
        /// Shared instance created by GetWaveGroups on first request and reused by every later
        /// caller.
        /// </summary>
        private static WaveGroups waveGroups;

        /// <summary>
        /// Groups wave names under the output-variable categories the engine reports.
        /// WavesByCategories holds one list per category name, and the named properties give cached
        /// access to well-known categories. The lists start empty, and nothing in this class adds
        /// wave names.
        /// </summary>
        public class WaveGroups
        {
            public WaveGroups()
            {
                CategoryNames = ExternalDllsHelper.GetOutputVariableCategories().ToList();
                WavesByCategories = new Dictionary<string, List<string>>();
                InitCategories();
            }

            /// <summary>
            /// Maps a position in CategoryNames to that category's list. An out-of-range index
            /// returns null, and so does a category dropped by RemoveEmptyCategories, because
            /// TryGetValue leaves waves null.
            /// </summary>
            public List<string> GetCategoryByIndex(int index)
            {
                if (index < 0 || index >= CategoryNames.Count)
                {
                    return null;
                }
                List<string> waves;
                WavesByCategories.TryGetValue(CategoryNames[index], out waves);
                return waves;
            }

            /// <summary>
            /// Forgets every cached property list before rebuilding empty lists. Without these
            /// resets, a property such as All would keep returning the old list, which is no longer
            /// in the dictionary after Clear.
            /// </summary>
            public void ClearCategories()
            {
                all = null;
                digital = null;
                nodeVoltages = null;
                voltages = null;
                currents = null;
                powers = null;
                chargesAndFluxes = null;
                conductivities = null;
                constants = null;

                WavesByCategories.Clear();
                InitCategories();
            }

            /// <summary>
            /// Loops over CategoryNames rather than the dictionary, so removing entries does not
            /// alter the collection being enumerated.
            /// </summary>
            public void RemoveEmptyCategories()
            {
                foreach (string categoryName in CategoryNames)
                {
                    if (WavesByCategories[categoryName].Count == 0)
                    {
                        WavesByCategories.Remove(categoryName);
                    }
                }
            }

            /// <summary>
            /// A repeated category name would make Dictionary.Add throw, so CategoryNames is
            /// expected to hold distinct names.
            /// </summary>
            private void InitCategories()
            {
                foreach (string categoryName in CategoryNames)
                {
                    WavesByCategories.Add(categoryName, new List<string>());
                }
            }

            /// <summary>
            /// A name missing from the dictionary yields a fresh empty list that is not stored in
            /// it, so anything added to that list stays out of WavesByCategories.
            /// </summary>
            private List<string> GetCategoryByName(string name)
            {
                List<string> waves;
                WavesByCategories.TryGetValue(name, out waves);
                return waves != null ? waves : new List<string>();
            }

            private List<string> all;
            private List<string> digital;
            private List<string> nodeVoltages;
            private List<string> voltages;
            private List<string> currents;
            private List<string> powers;
            private List<string> chargesAndFluxes;
            private List<string> conductivities;
            private List<string> constants;

            public List<string> CategoryNames { get; }
            public Dictionary<string, List<string>> WavesByCategories { get; }
            /// <summary>
            /// Each property looks up its category once and caches the result until
            /// ClearCategories. The key must match the engine's category name exactly and
            /// case-sensitively; ChargesAndFluxes, for example, uses the literal key Charges\Fluxes
            /// with one backslash.
            /// </summary>
            public List<string> All => all ?? (all = GetCategoryByName("All"));
            public List<string> Digital => digital ?? (digital = GetCategoryByName("Digital"));
            public List<string> NodeVoltages => nodeVoltages ?? (nodeVoltages = GetCategoryByName("Node Voltages"));
            public List<string> Voltages => voltages ?? (voltages = GetCategoryByName("Voltages"));
            public List<string> Currents => currents ?? (currents = GetCategoryByName("Currents"));
            public List<string> Powers => powers ?? (powers = GetCategoryByName("Powers"));
            public List<string> ChargesAndFluxes => chargesAndFluxes ?? (chargesAndFluxes = GetCategoryByName("Charges\\Fluxes"));
            public List<string> Conductivities => conductivities ?? (conductivities = GetCategoryByName("Conductivities"));
            public List<string> Constants => constants ?? (constants = GetCategoryByName("Constants"));
        }

        /// <summary>
        /// The first call builds the instance, which queries the engine for category names.
        /// </summary>
        public static WaveGroups GetWaveGroups()
        {
            return waveGroups ?? (waveGroups = new WaveGroups());
        }
        #endregion

        #region Measurements

        /// <summary>
        /// Maps each measurement type name, compared case-insensitively, to its default parameter
        /// list. The constructor fills the whole table from the engine.
        /// </summary>
        private class MeasurementParametersByType : Dictionary<string, List<MeasurementParameter>>
        {
            public MeasurementParametersByType() : base(StringComparer.OrdinalIgnoreCase)
            {
                Init();
            }

            [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetMeasurementNames")]
            private static extern void GetMeasurementNames(out int total_measurements, out IntPtr measurement_names);

            [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetMeasurementParameters")]
            private static extern void GetMeasurementParameters(int measurement_type, out int total_parameters,
                out IntPtr parameter_names, out IntPtr default_values);

            [DllImport(@"System\SimDataEngine.dll", CharSet = CharSet.Ansi, EntryPoint = "GetMeasurementParameterValuesList")]
            private static extern void GetMeasurementParameterValuesList(int measurement_type,
                [MarshalAs(UnmanagedType.LPStr)] string parameter_name, out int total_values, out IntPtr values);

            /// <summary>
            /// An unknown type gives a new empty list instead of null; a known type returns the
            /// stored list itself.
            /// </summary>
            public List<MeasurementParameter> GetParameters(string type)
            {
                return !TryGetValue(type, out var parameters) ? new List<MeasurementParameter>() : parameters;
            }

            /// <summary>
            /// The engine identifies measurement types by position, so measNum counts along with
            /// the type names and is passed as the index; the third name uses index 2. The ToList
            /// inside Add matters because the Zip lambda captures measNum. Evaluated lazily after
            /// measNum++, it would fetch value lists for the next type.
            /// </summary>
            private void Init()
            {
                int measNum = 0;
                GetMeasurementNames(out var measTotal, out var typeNamesPtr);
                foreach (string typeName in GetStringsFromPointer(typeNamesPtr, measTotal))
                {
                    GetMeasurementParameters(measNum, out var paramTotal, out var namesPtr, out var defValsPtr);
                    // Names and default values are parallel arrays, paired by position, and each
                    // parameter also receives its values list from the engine.
                    var names = GetStringsFromPointer(namesPtr, paramTotal);
                    var defVals = GetStringsFromPointer(defValsPtr, paramTotal);

                    Add(typeName, names.Zip(defVals, (name, value) =>
                        new MeasurementParameter(name, value) { ValuesList = GetMeasurementParameterValuesList(measNum, name) }).ToList());
                    measNum++;
                }
            }

            /// <summary>
            /// Copies the values eagerly into a list, so the result no longer depends on the native
            /// array.
            /// </summary>
            private List<string> GetMeasurementParameterValuesList(int measurement_type, string parameter_name)
            {
                GetMeasurementParameterValuesList(measurement_type, parameter_name, out var values_number, out var valuesPtr);
                return GetStringsFromPointer(valuesPtr, values_number).ToList();
            }
        }

        /// <summary>
        /// Built once on first use and shared by every caller.
        /// </summary>
        private static MeasurementParametersByType measurementParametersByType;

        private static MeasurementParametersByType GetAllDefaultMeasurementParameters()
        {
            return measurementParametersByType ?? (measurementParametersByType = new MeasurementParametersByType());
        }

        /// <summary>
        /// ConvertAll returns a new list of the results of each parameter's Copy, so the cached
        /// list itself is never handed out. Type lookup ignores case.
        /// </summary>
        public static List<MeasurementParameter> GetDeafultMeasurementParameters(string type)
        {
            return GetAllDefaultMeasurementParameters().GetParameters(type).ConvertAll(x => x.Copy());
        }

        /// <summary>
        /// Forces the table to be built on first call, then lists the type names it holds.
        /// </summary>
        public static List<string> GetMeasurementTypes()
        {
            return GetAllDefaultMeasurementParameters().Keys.ToList();
        }
        #endregion
        #endregion
        #endregion

        #region GenerateNetlist

        /// <summary>
        /// Any load failure, such as a missing file, yields null instead of an exception.
        /// </summary>
        private static Assembly TryLoadAssembly(string path)
        {
            try
            {
                return Assembly.LoadFrom(path);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Loaded once during static initialization from the extensions folder. When it is null,
        /// the members below become null through the ?. chain, and each wrapper returns its
        /// fallback.
        /// </summary>
        private static Assembly NetlistGeneratorAssembly { get; } 
            = TryLoadAssembly(DXP.GlobalVars.ClientApi.SpecialFolder_MelnotroExtensions() + SimulationConsts.MixedSimExtensionName
                              + @"\NetlistGenerator.dll");

        /// <summary>
        /// Must stay below NetlistGeneratorAssembly: static initializers run in the order they
        /// appear, and placed earlier this one would read the assembly while it is still null.
        /// </summary>
        private static Type NetlistGeneratorExportFunctionsType { get; } =
            NetlistGeneratorAssembly?.GetType("NetlistGenerator.ExportFunctions");

        private static MethodInfo GenerateNetlistMethod { get; } =
            NetlistGeneratorExportFunctionsType?.GetMethod("GenerateNetlist");

        /// <summary>
        /// Passes the document's full path (null for a null document) and the parameter string to
        /// the exported GenerateNetlist. A missing method, a non-string result or any exception
        /// yields an empty string.
        /// </summary>
        public static string GenerateNetlist([MarshalAs(UnmanagedType.Interface)] IDocument document,
            string parameters)
        {
            try
            {
                var openedFileName = document?.DM_FullPath();
                return GenerateNetlistMethod?.Invoke(NetlistGeneratorAssembly, new object[] { openedFileName, parameters })
                    as string ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        #endregion

        #region GetComponentsWithUnfoundModels

        private static MethodInfo GetComponentsWithUnfoundModelsMethod { get; } =
            NetlistGeneratorExportFunctionsType?.GetMethod("GetComponentsWithUnfoundModels");

        /// <summary>
        /// Expects the export to return List&lt;object&gt;, and any element that is not an
        /// IComponent becomes a null entry. Any other result, a missing method or an exception
        /// gives an empty list.
        /// </summary>
        public static List<IComponent> GetComponentsWithUnfoundModels()
        {
            try
            {
                return GetComponentsWithUnfoundModelsMethod?.Invoke(NetlistGeneratorAssembly, null)
                           is List<object> componentInfos
                    ? componentInfos.ConvertAll(x => x as IComponent)
                    : new List<IComponent>();
            }
            catch (Exception)
            {
                return new List<IComponent>();
            }
        }
        #endregion

        #region ParsePortMap

        private static MethodInfo ParsePortMapMethod { get; } =
            NetlistGeneratorExportFunctionsType?.GetMethod("ParsePortMap");

        /// <summary>
        /// Only a result of exactly List&lt;Tuple&lt;string, string[]&gt;&gt; is passed back;
        /// anything else, including an exception, gives an empty list.
        /// </summary>
        public static List<Tuple<string, string[]>> ParsePortMap(string portMap)
        {
            try
            {
                return ParsePortMapMethod?.Invoke(NetlistGeneratorAssembly, new object[] { portMap })
                    is List<Tuple<string, string[]>> items
                        ? items : new List<Tuple<string, string[]>>();
            }
            catch (Exception)
            {
                return new List<Tuple<string, string[]>>();
            }
        }
        #endregion

        #region SimModel

        /// <summary>
        /// Unlike NetlistGeneratorAssembly, this load is not wrapped in TryLoadAssembly, so an
        /// exception from it escapes the class's static initialization. A missing type only leaves
        /// the property null.
        /// </summary>
        private static Type SimModelExportFunctionsType { get; } =
            Assembly.LoadFrom(DXP.GlobalVars.ClientApi.SpecialFolder_MelnotroSystem() + @"SimModel.dll")
                .GetType("SimModel.ExportFunctions");

        #region UpdateModelByQuickType

        /// <summary>
        /// CreateDelegate(Type) binds a static method whose signature matches this delegate, and a
        /// mismatch throws during initialization. A missing method leaves the pointer null.
        /// </summary>
        private delegate void UpdateModelByQuickTypeDelegate(ISch_Component component, string modelQuickType);

        private static UpdateModelByQuickTypeDelegate UpdateModelByQuickTypePtr { get; } =
            (UpdateModelByQuickTypeDelegate)SimModelExportFunctionsType?.GetMethod("UpdateModelByQuickType")?.CreateDelegate(typeof(UpdateModelByQuickTypeDelegate));

        /// <summary>
        /// The component is cast with as, so an object lacking the workspace interface is passed on
        /// as null. Nothing happens when the export is missing.
        /// </summary>
        public static void UpdateModelByQuickType(SCHInterfaces.ISchComponent component, string modelQuickType)
        {
            UpdateModelByQuickTypePtr?.Invoke(component as ISch_Component, modelQuickType);
        }
        #endregion

        #region UpdateModelAsync

        /// <summary>
        /// One delegate shape serves all four search sources; the meaning of the tuple's parts is
        /// set by the exported methods.
        /// </summary>
        private delegate Task<Tuple<bool, string, List<string>>> UpdateModelFromSourceAsyncDelegate(
            ISch_Component component, string searchName, CancellationToken cancellationToken);

        private static UpdateModelFromSourceAsyncDelegate UpdateModelFromLocalLibrariesAsyncPtr { get; } =
            (UpdateModelFromSourceAsyncDelegate)SimModelExportFunctionsType?.GetMethod("UpdateModelFromLocalLibrariesAsync")?.CreateDelegate(typeof(UpdateModelFromSourceAsyncDelegate));
        private static UpdateModelFromSourceAsyncDelegate UpdateModelFromInstalledLibrariesAsyncPtr { get; } =
            (UpdateModelFromSourceAsyncDelegate)SimModelExportFunctionsType?.GetMethod("UpdateModelFromInstalledLibrariesAsync")?.CreateDelegate(typeof(UpdateModelFromSourceAsyncDelegate));
        private static UpdateModelFromSourceAsyncDelegate UpdateModelFromServerAsyncPtr { get; } =
            (UpdateModelFromSourceAsyncDelegate)SimModelExportFunctionsType?.GetMethod("UpdateModelFromServerAsync")?.CreateDelegate(typeof(UpdateModelFromSourceAsyncDelegate));
        private static UpdateModelFromSourceAsyncDelegate UpdateModelFromOctopartAsyncPtr { get; } =
            (UpdateModelFromSourceAsyncDelegate)SimModelExportFunctionsType?.GetMethod("UpdateModelFromOctopartAsync")?.CreateDelegate(typeof(UpdateModelFromSourceAsyncDelegate));

        /// <summary>
        /// Picks the export for the requested source. An unlisted source or a missing export
        /// returns (false, empty string, empty list) without calling anything. Otherwise the
        /// exported task is awaited and its tuple returned as is, with cancellationToken only
        /// passed through.
        /// </summary>
        public static async Task<Tuple<bool, string, List<string>>> UpdateModelFromSourceAsync(SCHInterfaces.ISchComponent component, 
            string searchName, CancellationToken cancellationToken, AutoAssignSource source)
        {
            var ptr = source switch
            {
                AutoAssignSource.Local => UpdateModelFromLocalLibrariesAsyncPtr,
                AutoAssignSource.Library => UpdateModelFromInstalledLibrariesAsyncPtr,
                AutoAssignSource.Server => UpdateModelFromServerAsyncPtr,
                AutoAssignSource.Octopart => UpdateModelFromOctopartAsyncPtr,
                _ => null
            };
            return ptr != null ? await ptr.Invoke(component as ISch_Component, searchName, cancellationToken)
                : Tuple.Create(false, string.Empty, new List<string>());
        }
        #endregion
        #endregion

        #region SimView

        /// <summary>
        /// Loaded in the same unguarded way as SimModelExportFunctionsType.
        /// </summary>
        private static Type SimViewExportFunctionsType { get; } =
            Assembly.LoadFrom(DXP.GlobalVars.ClientApi.SpecialFolder_MelnotroSystem() + @"SimViewCS.dll")
                .GetType("SimView.ExportFunctions");

        #region LoadChartsInfo

        private delegate List<Tuple<string, string>> LoadChartsInfoDelegate(string argFileName);

        private static LoadChartsInfoDelegate LoadChartsInfoPtr { get; } =
            (LoadChartsInfoDelegate)SimViewExportFunctionsType?.GetMethod("LoadChartsInfo")?.CreateDelegate(typeof(LoadChartsInfoDelegate));

        /// <summary>
        /// A missing export or a null result becomes an empty list.
        /// </summary>
        public static List<Tuple<string, string>> LoadChartsInfo(string argFileName)
        {
            return LoadChartsInfoPtr?.Invoke(argFileName) ?? new List<Tuple<string, string>>();
        }
        #endregion

        #region LoadWavesLastRealYValues

        private delegate List<Tuple<string, string, double>> LoadWavesLastRealYValuesDelegate(string argFileName);

        private static LoadWavesLastRealYValuesDelegate LoadWavesLastRealYValuesPtr { get; } =
            (LoadWavesLastRealYValuesDelegate)SimViewExportFunctionsType?.GetMethod("LoadWavesLastRealYValues")?.CreateDelegate(typeof(LoadWavesLastRealYValuesDelegate));

        /// <summary>
        /// A missing export or a null result becomes an empty list.
        /// </summary>
        public static List<Tuple<string, string, double>> LoadWavesLastRealYValues(string argFileName)
        {
            return LoadWavesLastRealYValuesPtr?.Invoke(argFileName) ?? new List<Tuple<string, string, double>>();
        }
        #endregion
        #endregion
    }
}
