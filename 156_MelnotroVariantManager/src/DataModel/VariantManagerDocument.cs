/*
 * Holds the in-memory variant data of one project: groups, group types, variants, components,
 * project parameters, and lists of saved variants and groups that were removed. Initialize derives
 * the document file and display names from the project file name, and SetDocumentFileName reruns
 * it when the name differs. A variant whose identity clashes with another is given a new one,
 * either when it is added or on demand. Removed saved items wait in the removal lists until
 * cleared, and UnloadData empties every collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.UI.Properties;

namespace Melnotro.VariantManager.DataModel
{
    internal class VariantManagerDocument : IVariantManagerDocument
    {
        /// <summary>
        /// Case-insensitive index of project parameters by name, kept in step with
        /// projectParameters, so "Rev" and "REV" count as one name.
        /// </summary>
        private readonly Dictionary<string, IParameter> parametersMap = 
            new(StringComparer.OrdinalIgnoreCase);
        private readonly List<IGroup> groups = new();
        private readonly List<IGroupType> availableGroupTypes = new();
        private readonly List<IVariant> variants = new();
        private readonly List<IVariant> removedVariants = new();
        private readonly List<IGroup> removedGroups = new();
        private readonly List<IParameter> projectParameters = new();
        private readonly List<IVariantComponent> components = new();
        

        public string DocumentName { get; private set; }
        public string DocumentFileName { get; private set; }

        public void Initialize(string projectFileName)
        {
            // A null or empty project file name yields an empty base and the file name ".vm";
            // otherwise "Board.prj" becomes "Board.vm".
            var fileBasedName = string.IsNullOrEmpty(projectFileName)
                ? string.Empty
                : Path.GetFileNameWithoutExtension(projectFileName);
            
            DocumentFileName = fileBasedName + ".vm";
            DocumentName = string.Format(Resources.System_FromOtherSourceDoc, fileBasedName);
        }

        public void SetDocumentFileName(string projectFileName)
        {
            // The comparison ignores case. On a difference, Initialize receives the argument, so
            // the stored name becomes its base name plus ".vm", not the argument itself.
            if (!string.Equals(projectFileName, DocumentFileName, StringComparison.OrdinalIgnoreCase))
            {
                Initialize(projectFileName);
            }
        }

        IReadOnlyCollection<IGroupType> IVariantManagerDocument.AvailableGroupTypes => availableGroupTypes;

        internal List<IGroupType> AvailableGroupTypes => availableGroupTypes;

        internal List<IGroup> Groups => groups;
        
        IReadOnlyCollection<IGroup> IVariantManagerDocument.Groups => groups;

        IReadOnlyCollection<IVariant> IVariantManagerDocument.Variants => variants;
        IReadOnlyCollection<IVariant> IVariantManagerDocument.RemovedVariants => removedVariants;
        IReadOnlyCollection<IGroup> IVariantManagerDocument.RemovedGroups => removedGroups;
        
        IReadOnlyCollection<IVariantComponent> IVariantManagerDocument.Components => components;
        
        IReadOnlyCollection<IParameter> IVariantManagerDocument.ProjectParameters => projectParameters;
        
        internal List<IVariant> RemovedVariants => removedVariants;
        
        internal List<IGroup> RemovedGroups => removedGroups;
        internal bool IsComponentsLoaded { get; set; }
        internal List<IVariantComponent> Components => components;
        
        /// <summary>
        /// Components keyed by the pair of library identifier and item guid; this class only clears
        /// it, in UnloadData.
        /// </summary>
        internal Dictionary<(string LibraryIdentifier, string ItemGuid), IComponent> AvailableComponents { get; } = new();
        

        public void AddVariant(IVariant variant)
        {
            // Renaming happens before the variant joins the list, so it is compared only against
            // variants already present.
            FixIdentityIfNotUnique(variant);
            variants.Add(variant);
        }

        public bool RemoveVariant(IVariant variant)
        {
            if (variants.Remove(variant))
            {
                // Only already saved variants are remembered for removal; an unsaved one is just
                // dropped.
                if (variant.Saved)
                    RemovedVariants.Add(variant);
                return true;
            }

            return false;
        }

        public void ClearRemovedVariants()
        {
            RemovedVariants.Clear();
        }

        public void AddGroup(IGroup group)
        {
            groups.Add(group);
        }

        public bool RemoveGroup(IGroup group)
        {
            if (groups.Remove(group))
            {
                // Same rule as RemoveVariant: only saved groups go to the removal list.
                if (group.Saved)
                    RemovedGroups.Add(group);
                return true;
            }

            return false;
        }

        public void ClearRemovedGroups()
        {
            RemovedGroups.Clear();
        }

        public void UnloadData()
        {
            parametersMap.Clear();
            groups.Clear();
            availableGroupTypes.Clear();
            variants.Clear();
            removedVariants.Clear();
            removedGroups.Clear();
            projectParameters.Clear();
            components.Clear();
            AvailableComponents.Clear();
           
        }

        internal void AddParameter(IParameter parameter)
        {
            // A parameter whose name already exists, ignoring case, is skipped, so the first one
            // added wins and the list and map stay in step.
            if (!parametersMap.ContainsKey(parameter.Name))
            {
                projectParameters.Add(parameter);
                parametersMap.Add(parameter.Name, parameter);
            }
        }

        internal void RemoveParameter(IParameter parameter)
        {
            if (parametersMap.ContainsKey(parameter.Name))
            {
                projectParameters.Remove(parameter);
                parametersMap.Remove(parameter.Name);
            }
        }

        internal void ClearParameters()
        {
            projectParameters.Clear();
            parametersMap.Clear();
        }

        internal IParameter? GetParameterByName(string parameterName)
        {
            // Returns null when no parameter matches the name, ignoring case.
            parametersMap.TryGetValue(parameterName, out var retval);
            return retval;
        }

        /// <summary>
        /// Each variant is checked against all the others. When two share an identity, the first
        /// one visited is renamed, and the second is then checked against that new identity.
        /// </summary>
        public void FixVariantIdentities()
        {
            foreach (var variant in variants)
            {
                FixIdentityIfNotUnique(variant);
            }
        }

        private void FixIdentityIfNotUnique(IVariant variant)
        {
            // The variant itself is skipped, so inside FixVariantIdentities only a variant whose
            // identity is shared by another listed variant is given a new identity.
            if (variants.Any(item => !ReferenceEquals(item, variant) && string.Equals(item?.Identity, variant?.Identity)))
            {
                variant.UpdateIdentity();
            }
        }
    }



   
}
