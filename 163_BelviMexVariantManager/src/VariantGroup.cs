/*
 * Holds one variant group: a name, a unique id fixed at construction, an optional reference id and
 * type, and an ordered list of options. Options are created here with the group's project provider
 * and can be found or removed by index, name or unique id, with names and ids matched ignoring
 * case.
 */
using BelviMex.VariantManager.Utils;
using RT_Workspace;
using System.Collections.Generic;
using System.Linq;

namespace BelviMex.VariantManager
{
    public class VariantGroup : IVariantGroup
    {
        private readonly Interfaces.IProjectProvider projectProvider;

        /// <summary>
        /// Readonly: set once from VariantsUtils.CheckUniqueId with whatever id the constructor
        /// received, null included, and never changed afterwards.
        /// </summary>
        private readonly string uniqueId;

        private string name;

        private readonly List<IVariantGroupOption> options = new List<IVariantGroupOption>();
        private string referenceId;
        /// <summary>
        /// Holds the default enum value until DM_SetReferenceType is called, as for a group
        /// imported without reference keys.
        /// </summary>
        private TVaraintGroupSource referenceType;

        public VariantGroup(Interfaces.IProjectProvider projectProvider, string uniqueId)
        {
            this.projectProvider = projectProvider;
            this.uniqueId = VariantsUtils.CheckUniqueId(uniqueId);
        }

        public int DM_OptionCount()
        {
            return this.options.Count;
        }

        public IVariantGroupOption DM_Option(int index)
        {
            return this.options[index];
        }

        /// <summary>
        /// The new option gets its own GUID id; only its name comes from the argument, and
        /// duplicate names are allowed.
        /// </summary>
        public IVariantGroupOption DM_AddOption(string optionName)
        {
            var option = new VariantGroupOption(this.projectProvider);
            option.DM_SetName(optionName);
            this.options.Add(option);

            return option;
        }

        public void DM_RemoveOption(int index)
        {
            this.options.RemoveAt(index);
        }

        /// <summary>
        /// Removes only the first case-insensitive match; no match leaves options unchanged.
        /// </summary>
        public void DM_RemoveOptionByName(string value)
        {
            IVariantGroupOption match = DM_FindOptionByName(value);
            if (match != null)
                this.options.Remove(match);
        }

        public void DM_RemoveOptionByUniqueId(string value)
        {
            IVariantGroupOption match = DM_FindOptionByUniqueId(value);
            if (match != null)
                this.options.Remove(match);
        }

        public IVariantGroupOption DM_FindOptionByName(string value)
        {
            return this.options.FirstOrDefault(o => string.Equals(o.DM_Name(), value, System.StringComparison.OrdinalIgnoreCase));
        }

        public IVariantGroupOption DM_FindOptionByUniqueId(string value)
        {
            return this.options.FirstOrDefault(o => string.Equals(o.DM_UniqueId(), value, System.StringComparison.OrdinalIgnoreCase));
        }

        public string DM_Name()
        {
            return this.name;
        }

        public void DM_SetName(string value)
        {
            this.name = value;
        }

        public string DM_ReferenceId() => this.referenceId;
        public void DM_SetReferenceId(string value) => this.referenceId = value;
        public TVaraintGroupSource DM_ReferenceType() => this.referenceType;
        public void DM_SetReferenceType(TVaraintGroupSource value) => this.referenceType = value;

        public string DM_UniqueId()
        {
            return this.uniqueId;
        }
    }
}
