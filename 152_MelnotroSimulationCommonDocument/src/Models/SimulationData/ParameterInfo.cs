using RT_Workspace;
using System;

namespace Melnotro.Simulation.Common.DocumentViews.Models.SimulationData
{
    /// <summary>
    /// Stores parameter information to compare it with another parameter.
    /// </summary>
    public class ParameterInfo
    {
        private readonly IParameter parameter;

        private string name;
        private string value;

        public ParameterInfo(IParameter parameter)
        {
            this.parameter = parameter;
        }
        
        private bool IsValid => parameter != null;
        
        /// <summary>
        /// Name and value are read once and cached; with a null parameter these throw, so validity
        /// is checked first.
        /// </summary>
        private string Name => name ?? (name = parameter.DM_Name());
        
        private string Value => value ?? (value = parameter.DM_Value());

        /// <summary>
        /// Determines whether the specified parameter is equal to the current parameter.
        /// </summary>
        /// <param name="other">The parameter to compare.</param>
        /// <param name="needCheckVariedValue">Indicates whether to check that the parameters are varied.</param>
        /// <returns>True if the parameters are equal; otherwise, false.</returns>
        public bool Equals(ParameterInfo other, bool needCheckVariedValue) =>
            CheckIsValid(other) &&
            CheckName(other) &&
            CheckValue(other) &&
            (!needCheckVariedValue || CheckVariedValue(other));
        private bool CheckIsValid(ParameterInfo other) => IsValid && other.IsValid;
        private bool CheckName(ParameterInfo other) => string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// Values are compared ignoring case.
        /// </summary>
        private bool CheckValue(ParameterInfo other) => string.Equals(Value, other.Value, StringComparison.OrdinalIgnoreCase);
        private bool CheckVariedValue(ParameterInfo other) => parameter.DM_AreVariedValuesEqual(other.parameter);
    }
}
