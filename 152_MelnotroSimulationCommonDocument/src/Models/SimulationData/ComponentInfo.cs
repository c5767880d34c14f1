/*
 * Takes a snapshot of one component's simulation state so two snapshots can be compared to tell
 * whether the component changed. The constructor reads designator, model, model file time and
 * variant data at once. Parameter, model parameter and pin values are read from the live component
 * only when Equals first needs them, then cached per index. Equals chains the checks with && so
 * the cheap scalar comparisons run first, and the indexed loops run only once the counts already
 * match.
 */
using System;
using System.IO;
using Melnotro.Simulation.Common.DocumentViews.Helpers;

namespace Melnotro.Simulation.Common.DocumentViews.Models.SimulationData
{
    /// <summary>
    /// Stores component information to compare it with another component to determine if the component is changed.
    /// </summary>
    public class ComponentInfo
    {
        private readonly RT_Workspace.IComponent component;
        private readonly RT_Workspace.IComponentImplementation implementation;
        
        /// <summary>
        /// Caches keyed by index; each entry is filled on first access by GetParameter,
        /// GetModelParameter or GetPin and reused by later comparisons against other snapshots.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, ParameterInfo> parameters;
        private readonly System.Collections.Generic.Dictionary<int, ParameterInfo> modelParameters;
        private readonly System.Collections.Generic.Dictionary<int, string> pins;

        /// <summary>
        /// Null means not read yet; the matching properties fill them on first use, so a count of 0
        /// is cached too.
        /// </summary>
        private int? parameterCount;
        private int? modelParameterCount;
        private int? pinCount;
        
        public ComponentInfo(RT_Workspace.IComponent component, RT_Workspace.IProjectVariant projectVariant)
        {
            this.component = component;
            parameters = new System.Collections.Generic.Dictionary<int, ParameterInfo>();
            modelParameters = new System.Collections.Generic.Dictionary<int, ParameterInfo>();
            pins = new System.Collections.Generic.Dictionary<int, string>();
            
            // Null when the component has no current "SIM" implementation, which makes HasModel
            // false and leaves the model fields as empty strings.
            implementation = component?.DM_CurrentImplementation("SIM");
            Name = component?.DM_FullPhysicalDesignator() ?? string.Empty;
            ModelName = implementation?.DM_ModelName() ?? string.Empty;
            // With no implementation the lifted comparison null > 0 is false, so the location
            // falls back to an empty string; otherwise only the first data file is recorded.
            ModelLocation = implementation?.DM_DatafileCount() > 0 ? implementation.DM_DatafileLocation(0) : string.Empty;
            PortMap = implementation?.DM_PortMap() ?? string.Empty;
            // A missing or empty path gives DateTime.MinValue, so two snapshots of a component
            // without a model file still compare equal on this field.
            ModelFileModifiedTime = File.Exists(ModelLocation) ? File.GetLastWriteTime(ModelLocation) : DateTime.MinValue;
            
            // VariationCount is 0 and IsNotFitted is false when the variant or the component's
            // variation is not found.
            var variation = projectVariant?.DM_FindComponentVariationByUniqueId(component?.DM_UniqueIdName());
            VariationCount = variation?.DM_VariationCount() ?? 0;
            IsNotFitted = variation?.DM_VariationKind() == RT_Workspace.TVariationKind.eVarNotFitted;
        }
        
        private bool IsValid => component != null;
        
        private string Name { get; }

        private bool HasModel => implementation != null;
        private string ModelName { get; }
        private string ModelLocation { get; }
        private string PortMap { get; }
        private DateTime ModelFileModifiedTime { get; }

        private int VariationCount { get; }
        private bool IsNotFitted { get; }

        /// <summary>
        /// These dereference component and implementation without a null check; Equals reaches them
        /// only after CheckIsValid has confirmed both components are non-null. Example: a first
        /// read of 3 stores 3, and later calls return 3 without querying the component again.
        /// </summary>
        private int? ParameterCount => parameterCount ?? (parameterCount = component.DM_ParameterCount());
        private int? ModelParameterCount => modelParameterCount ?? (modelParameterCount = HasModel ? implementation.DM_ParameterCount() : 0);
        private int? PinCount => pinCount ?? (pinCount = component.DM_PinCount());

        private ParameterInfo GetParameter(int index)
        {
            if (parameters.TryGetValue(index, out var value))
            {
                return value;
            }

            value = new ParameterInfo(component.DM_Parameters(index));
            parameters.Add(index, value);

            return value;
        }

        private ParameterInfo GetModelParameter(int index)
        {
            if (modelParameters.TryGetValue(index, out var value))
            {
                return value;
            }

            value = new ParameterInfo(implementation.DM_Parameters(index));
            modelParameters.Add(index, value);

            return value;
        }

        private string GetPin(int index)
        {
            if (pins.TryGetValue(index, out var value))
            {
                return value;
            }

            value = component.DM_Pins(index)?.DM_PinName() ?? string.Empty;
            pins.Add(index, value);

            return value;
        }
        
        #region IEquatable
        
        /// <summary>
        /// Determines whether the specified component have the same parameters.
        /// </summary>
        /// <param name="other">The component information to compare with.</param>
        /// <returns>True if the specified component have the same parameters; otherwise, false.</returns>
        public bool Equals(ComponentInfo other) =>
            CheckIsValid(other) &&
            CheckName(other) &&
            CheckHasModel(other) &&
            CheckModelName(other) &&
            CheckModelLocation(other) &&
            CheckPortMap(other) &&
            CheckModelFileNotModified(other) &&
            CheckVariationCount(other) &&
            CheckIsNotFitted(other) &&
            CheckParameterCount(other) &&
            CheckModelParameterCount(other) &&
            CheckPinCount(other) &&
            CheckParameters(other) &&
            CheckModelParameters(other) &&
            CheckPins(other);
        
        /// <summary>
        /// Must stay first in Equals, because the lazy counts and getters used by the later checks
        /// dereference component and implementation.
        /// </summary>
        private bool CheckIsValid(ComponentInfo other) => IsValid && other.IsValid;
        
        private bool CheckName(ComponentInfo other) => string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);

        private bool CheckHasModel(ComponentInfo other) => HasModel == other.HasModel;
        private bool CheckModelName(ComponentInfo other) => string.Equals(ModelName, other.ModelName, StringComparison.OrdinalIgnoreCase);
        private bool CheckModelLocation(ComponentInfo other) => string.Equals(ModelLocation, other.ModelLocation, StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// Unlike the name checks, the port map is compared with ordinal, case-sensitive equality.
        /// </summary>
        private bool CheckPortMap(ComponentInfo other) => PortMap == other.PortMap;
        private bool CheckModelFileNotModified(ComponentInfo other) => ModelFileModifiedTime == other.ModelFileModifiedTime;

        private bool CheckVariationCount(ComponentInfo other) => VariationCount == other.VariationCount;
        private bool CheckIsNotFitted(ComponentInfo other) => IsNotFitted == other.IsNotFitted;
        
        private bool CheckParameterCount(ComponentInfo other) => ParameterCount == other.ParameterCount;
        private bool CheckModelParameterCount(ComponentInfo other) => ModelParameterCount == other.ModelParameterCount;
        private bool CheckPinCount(ComponentInfo other) => PinCount == other.PinCount;
        
        private bool CheckParameters(ComponentInfo other)
        {
            // Varied values are compared only when this component has variations;
            // CheckVariationCount has already made the other's count equal.
            var needCheckVariedValue = VariationCount > 0;
            // Indexing other is in range because CheckParameterCount has already required equal
            // counts; a mismatch at any index stops the loop with false.
            for (var i = 0; i < ParameterCount; i++)
            {
                var currentParameter = GetParameter(i);
                var otherParameter = other.GetParameter(i);
                if (!currentParameter.Equals(otherParameter, needCheckVariedValue))
                {
                    return false;
                }
            }

            return true;
        }

        private bool CheckModelParameters(ComponentInfo other)
        {
            // CheckHasModel has already passed, so both snapshots lack a model here and there is
            // nothing to compare.
            if (!HasModel)
            {
                return true;
            }
            
            for (var i = 0; i < ModelParameterCount; i++)
            {
                var currentParameter = GetModelParameter(i);
                var otherParameter = other.GetModelParameter(i);
                // Model parameters never compare varied values.
                if (!currentParameter.Equals(otherParameter, false))
                {
                    return false;
                }
            }

            return true;
        }

        private bool CheckPins(ComponentInfo other)
        {
            for (var i = 0; i < PinCount; i++)
            {
                var currentPin = GetPin(i);
                var otherPin = other.GetPin(i);
                // Pin names are compared ordinally, so a change only in letter case counts as a
                // change.
                if (!currentPin.Equals(otherPin))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
