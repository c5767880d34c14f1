/*
 * Describes a simulation model element: its kind, SPICE prefix, type, level, syntax, netlist
 * template, element and model parameters, and pin names. Two constructors ask the native engine to
 * create an element, and Initialize then reads each property back through that handle. The third
 * constructor builds the same data from implementation data alone, without calling the engine, so
 * the handle stays null. Dispose releases the native handle when one exists.
 */
using SimModel.Infrastructure;
using SimModel.Properties;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using SimModel.DataModels.ImplementationsData;
using SimModel.DataModels.ImplementationsData.EDMSImplementationsData;

namespace SimModel.Models
{
    public class EditorElement : IDisposable
    {
        /// <summary>
        /// Stays null when the ImplementationData constructor is used, which is why Dispose uses a
        /// null-conditional call.
        /// </summary>
        private readonly SafeEditorElementHandle _handle;

        public EditorElement(string modelName, int modelType, string text, string syntax)
        {
            _handle = SimDataEngineImports.CreateElement(modelName, modelType, text, syntax);
            // Initialize must run after the handle is assigned, because every Init step queries
            // the engine through it.
            Initialize();
        }

        public EditorElement(string modelKind, string syntax)
        {
            _handle = SimDataEngineImports.CreateElementByModelKind(modelKind, syntax);
            Initialize();
        }

        public EditorElement(ImplementationData implementationData, string syntax)
        {
            this.ModelKind = implementationData.ModelKind;
            this.ModelSubKind = implementationData.ModelSubKind;
            // No engine is queried on this path, so the type is marked -1, the type name is empty
            // and the level defaults to 1.
            this.ModelType = -1;
            this.SpicePrefix = implementationData.ModelPrefix;
            this.ModelTypeName = string.Empty;
            this.ModelLevel = 1;
            this.Syntax = syntax;
            this.NetlistTemplate = implementationData.ModelNetlist;

            this.ElementParameters = new ParameterDictionary();
            this.ModelParameters = new ParameterDictionary();

            // Component parameters go to ElementParameters and all others to ModelParameters. Each
            // copy starts with InitialValue equal to Value and is flagged main, and no
            // DefaultValue is set.
            foreach (ParameterData parameter in implementationData.GetParametersCopy().Values)
            {
                if (parameter.IsComponentParameter)
                {
                    ElementParameters.AddParameter(new ParameterData
                    {
                        Name = parameter.Name,
                        Value = parameter.Value,
                        InitialValue = parameter.Value,
                        IsMainParameter = true,
                    });
                }
                else
                {
                    ModelParameters.AddParameter(new ParameterData
                    {
                        Name = parameter.Name,
                        Value = parameter.Value,
                        InitialValue = parameter.Value,
                        IsMainParameter = true,
                    });
                }
            }

            this.PinNames = new List<string>();

            // Pins are the single digits after each % in the template, kept in order and with
            // repeats. For example, "X %1 %2 %1" gives "1", "2", "1", while "%12" gives only "1"
            // because the pattern captures one digit.
            for (Match match = Regex.Match(NetlistTemplate, @"%(\d)", RegexOptions.IgnoreCase); match.Success; match = match.NextMatch())
            {
                PinNames.Add(match.Groups[1].Value);
            }
        }

        public void Dispose()
        {
            _handle?.Dispose();
        }
        
        public string ModelKind { get; private set; }
        public string ModelSubKind { get; private set; }
        public string SpicePrefix { get; private set; }
        public string ModelTypeName { get; private set; }
        public int ModelType { get; private set; }
        public uint ModelLevel { get; private set; }
        public string Syntax { get; private set; }
        public string NetlistTemplate { get; private set; }
        public ParameterDictionary ElementParameters { get; private set; }
        public ParameterDictionary ModelParameters { get; private set; }
        public List<string> PinNames { get; private set; }
        
        /// <summary>
        /// Each step reads one group of properties from the engine and overwrites the matching
        /// members.
        /// </summary>
        private void Initialize()
        {
            InitKindAndSubKind();
            InitSpicePrefix();
            InitModelTypeName();
            InitModelLevel();
            InitSyntax();
            InitNetlistTemplate();
            InitParameters();
            InitPins();
        }

        private void InitKindAndSubKind()
        {
            // The engine returns ANSI string pointers, and Marshal.PtrToStringAnsi copies each one
            // into a managed string.
            SimDataEngineImports.GetLegacyModelKind(_handle, out IntPtr modelKindPtr);
            ModelKind = Marshal.PtrToStringAnsi(modelKindPtr);

            SimDataEngineImports.GetLegacyModelSubKind(_handle, out IntPtr modelSubKindPtr);
            ModelSubKind = Marshal.PtrToStringAnsi(modelSubKindPtr);

            SimDataEngineImports.GetModelSpiceType(_handle, out int modelType);
            ModelType = modelType;
        }

        private void InitSpicePrefix()
        {
            SimDataEngineImports.GetSpicePrefix(_handle, out IntPtr specePrefixPtr);
            SpicePrefix = Marshal.PtrToStringAnsi(specePrefixPtr);
        }

        private void InitModelTypeName()
        {
            SimDataEngineImports.GetModelTypeName(_handle, out IntPtr modelTypeNamePtr);
            ModelTypeName = Marshal.PtrToStringAnsi(modelTypeNamePtr);
        }

        private void InitModelLevel()
        {
            ModelLevel = SimDataEngineImports.GetModelLevel(_handle);
        }

        private void InitSyntax()
        {
            SimDataEngineImports.GetSyntaxName(_handle, out IntPtr syntaxNamePtr);
            Syntax = Marshal.PtrToStringAnsi(syntaxNamePtr);
        }

        private void InitNetlistTemplate()
        {
            SimDataEngineImports.GetNetlistTemplate(_handle, out IntPtr netlistTemplatePtr);
            NetlistTemplate = Marshal.PtrToStringAnsi(netlistTemplatePtr);
        }

        private void InitParameters()
        {
            ElementParameters = GetParameters(SimDataEngineImports.GetElementParameters);
            ModelParameters = GetParameters(SimDataEngineImports.GetModelParameters);
        }

        /// <summary>
        /// The engine returns a flat array with four pointers per parameter: name, value, default
        /// value, and a pointer to the main-parameter bool. With 3 parameters, 12 pointers are
        /// copied and walked in steps of 4, so index 4 starts the second parameter.
        /// </summary>
        private ParameterDictionary GetParameters(GetParametersDelegate getParametersFunction)
        {
            IntPtr parametersArrayPtr = getParametersFunction(_handle, out uint parametersNumber);
            ParameterDictionary result = new ParameterDictionary();

            // A zero count returns an empty dictionary without reading the returned pointer.
            if (parametersNumber != 0)
            {
                IntPtr[] tempArray = new IntPtr[parametersNumber * 4];
                Marshal.Copy(parametersArrayPtr, tempArray, 0, tempArray.Length);

                const int step = 4;
                for (int index = 0; index < tempArray.Length; index += step)
                {
                    string parameterName = Marshal.PtrToStringAnsi(tempArray[index]);
                    string parameterValue = Marshal.PtrToStringAnsi(tempArray[index + 1]);
                    string parameterDefaultValue = Marshal.PtrToStringAnsi(tempArray[index + 2]);
                    bool isMainParameter = Marshal.PtrToStructure<bool>(tempArray[index + 3]);
                    // InitialValue records the value as it was read, alongside the engine's
                    // default value.
                    result.AddParameter(new ParameterData
                    {
                        Name = parameterName,
                        Value = parameterValue,
                        DefaultValue = parameterDefaultValue,
                        InitialValue = parameterValue,
                        IsMainParameter = isMainParameter
                    });
                }
            }

            return result;
        }

        private void InitPins()
        {
            // The engine returns one ANSI string pointer per pin, in engine order; a zero count
            // leaves the list empty.
            IntPtr pinNamesArrayPtr = SimDataEngineImports.GetModelPins(_handle, out uint parametersNumber);
            PinNames = new List<string>();

            if (parametersNumber != 0)
            {
                IntPtr[] tempArray = new IntPtr[parametersNumber];
                Marshal.Copy(pinNamesArrayPtr, tempArray, 0, tempArray.Length);

                for (int index = 0; index < tempArray.Length; index++)
                {
                    string pinName = Marshal.PtrToStringAnsi(tempArray[index]);
                    PinNames.Add(pinName);
                }
            }
        }
        
        /// <summary>
        /// GetElementParameters and GetModelParameters share this signature, so GetParameters can
        /// read either set.
        /// </summary>
        private delegate IntPtr GetParametersDelegate(SafeEditorElementHandle element, out uint parametersNumber);
    }
}
