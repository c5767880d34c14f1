
/*
 * Holds one simulation parameter for the editor: its name, value, default and initial value,
 * parameter type, read-only state and two flags that mark component and main parameters.
 */
namespace SimModel.DataModels.ImplementationsData
{
    /// <summary>
    /// Simulation parameter data for the UI editor model
    /// </summary>
    public class ParameterData
    {
        /// <summary>
        /// A new parameter starts as a writable string parameter with both flags false and every
        /// string empty.
        /// </summary>
        public ParameterData()
        {
            ParameterType = Rt_Schematic.TParameterType.eParameterType_String;
            ReadOnlyState = Rt_Schematic.TParameter_ReadOnlyState.eReadOnly_None;
            IsComponentParameter = false;
            IsMainParameter = false;
        }

        public string Name { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
        public Rt_Schematic.TParameterType ParameterType { get; set; }
        public Rt_Schematic.TParameter_ReadOnlyState ReadOnlyState { get; set; }
        public string DefaultValue { get; set; } = string.Empty;
        public string InitialValue { get; set; } = string.Empty;
        public bool IsComponentParameter { get; set; }
        public bool IsMainParameter { get; set; }

        /// <summary>
        /// Overwrites all eight properties from parameterToCopy while keeping this instance; a null
        /// argument leaves the instance unchanged.
        /// </summary>
        public void Copy(ParameterData parameterToCopy)
        {
            if (parameterToCopy is not null)
            {
                Name = parameterToCopy.Name;
                Value = parameterToCopy.Value;
                DefaultValue = parameterToCopy.DefaultValue;
                InitialValue = parameterToCopy.InitialValue;
                ParameterType = parameterToCopy.ParameterType;
                ReadOnlyState = parameterToCopy.ReadOnlyState;
                IsComponentParameter = parameterToCopy.IsComponentParameter;
                IsMainParameter = parameterToCopy.IsMainParameter;
            }
        }
    }
}
