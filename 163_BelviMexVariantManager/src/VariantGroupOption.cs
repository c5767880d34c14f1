/*
 * Represents one option of a variant group: a name, a unique id and a list of component
 * variations. It converts its name and id to and from a parameter dictionary for the file format.
 * The id starts as a new GUID and can be replaced by Import_FromParameters.
 */
using Melnotro.Edp.Classes.StringParameters;
using BelviMex.VariantManager.Interfaces;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviMex.VariantManager
{
    public class VariantGroupOption : IVariantGroupOption
    {
        private readonly IProjectProvider projectProvider;
        /// <summary>
        /// Not readonly because Import_FromParameters may overwrite it; there is no public setter.
        /// </summary>
        private string uniqueId;
        private string name;

        private readonly List<IComponentVariation> componentVariations = new List<IComponentVariation>();

        public VariantGroupOption(IProjectProvider projectProvider)
        {
            this.projectProvider = projectProvider;
            this.uniqueId = Guid.NewGuid().ToString();
        }

        public string DM_Name()
        {
            return this.name;
        }

        public void DM_SetName(string value)
        {
            this.name = value;
        }

        public int DM_VariationCount()
        {
            return this.componentVariations.Count;
        }

        public IComponentVariation DM_Variations(int index)
        {
            return this.componentVariations[index];
        }
        
        /// <summary>
        /// Creates the variation with only the project provider and appends it;
        /// ProjectVariantManager fills it from the file afterwards.
        /// </summary>
        public IComponentVariation DM_AddComponentVariation()
        {
            var val = new ComponentVariation(this.projectProvider);
            this.componentVariations.Add(val);
            return val;
        }
        
        public void DM_RemoveComponentVariation(int index)
        {
            this.componentVariations.RemoveAt(index);
        }

        public void DM_RemoveComponentVariationByUniqueId(string value)
        {
            IComponentVariation variation = DM_FindComponentVariationByUniqueId(value);
            if (variation != null)
                this.componentVariations.Remove(variation);
        }

        /// <summary>
        /// Returns the first case-insensitive match by id, or null.
        /// </summary>
        public IComponentVariation DM_FindComponentVariationByUniqueId(string value)
        {
            return componentVariations.FirstOrDefault(v => string.Equals(v.DM_UniqueId(), value, StringComparison.OrdinalIgnoreCase));
        }

        public string DM_UniqueId()
        {
            return this.uniqueId;
        }

        public void Import_FromParameters(string parameters)
        {
            // The parsed dictionary feeds ParameterUtils.Process, which routes Name to DM_SetName
            // and UniqueId to the id field.
            Dictionary<string, string> dict = ParameterUtils.ParseParametersStateString(parameters);

            ParameterUtils.Process(dict, "Name", DM_SetName);
            ParameterUtils.Process(dict, "UniqueId", v => this.uniqueId = v);
        }

        /// <summary>
        /// Writes exactly the Name and UniqueId keys, overwriting any existing entries; component
        /// variations are not included and are exported separately by ProjectVariantManager.
        /// </summary>
        public void Export_ToParameters(Dictionary<string, string> parameters)
        {
            parameters["Name"] = DM_Name();
            parameters["UniqueId"] = this.uniqueId;
        }
    }
}
