/*
 * Drives one cell of the group view: a component under one option of a group, with its variant
 * value. Initialize stores the group, option, component and value, then calls UpdateValues.
 * UpdateValues rebuilds two things: the names of the other options, used by IsNameInUse, and the
 * list of displayed parameters. That list merges the component's variable parameters with the
 * parameters held on a varied value. SetOptionName renames through the repository and broadcasts
 * an OptionChangedMessage. The other-names set is refreshed only by UpdateValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.DataModel.Objects;
using Melnotro.VariantManager.UI.Messages;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.IppIntegration.Adapters
{
    internal class GroupEntityAdapter : BaseEntityAdapter, IGroupsEntity
    {
        private IGroupComponent groupComponent;
        private IVariantValue variantValue;
        private bool isVariantComponentAvailable; // needed so we can distinguish having not found the variant component and not having the variant value for the component
        private IOption option;
        private IGroup group;
        /// <summary>
        /// Case-insensitive, so "Opt1" and "opt1" count as the same name.
        /// </summary>
        private HashSet<string> existingOptionNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private readonly List<IComponentParameter> componentParameters = new List<IComponentParameter>();

        public GroupEntityAdapter(ObjectType objectType, IVariantManagerDocument document,
            IVariantManagerRepository repository,
            IMessenger messenger)
            : base(objectType, document, repository, messenger)
        {
        }

        /// <summary>
        /// The group must be non-null, because UpdateValues iterates group.Options without a check.
        /// </summary>
        public void Initialize(IGroupComponent component, IGroup group, IOption option, IVariantValue sourceValue)
        {
            groupComponent = component;
            variantValue = sourceValue;
            this.option = option;
            this.group = group;
            isVariantComponentAvailable = variantValue != null;

            UpdateValues();
        }

        public string GetOptionName()
        {
            return option?.Name;
        }

        /// <summary>
        /// Does not check IsNameInUse itself. The existingOptionNames set stays as it was until
        /// UpdateValues runs again.
        /// </summary>
        public void SetOptionName(string value)
        {
            if (group == null)
                return;

            Repository.RenameOption(group, option, value);
            Messenger.Send(new OptionChangedMessage(this, option));
        }

        public bool GetIsOptionAvailable()
        {
            return option != null;
        }

        public bool GetIsComponentAvailable()
        {
            return groupComponent != null;
        }

        public int GetComponentParametersCount()
        {
            return componentParameters.Count;
        }

        public IComponentParameter GetComponentParameter(int index)
        {
            // An out-of-range index yields null.
            return componentParameters.Count > index && index >= 0 ? componentParameters[index] : null;
        }

        public bool IsNameInUse(string newName)
        {
            // The current option is left out of the set, so keeping its own name in another case
            // is allowed. Example: options "A" and "B" with "A" current give the set {"B"}, so "a"
            // returns false and "b" returns true.
            return existingOptionNames.Contains(newName);
        }

        public bool GetIsVariantComponentAvailable()
        {
            return isVariantComponentAvailable;
        }

        public override void UpdateValues()
        {
            // Both collections are cleared first, so repeated calls rebuild them instead of
            // appending.
            existingOptionNames.Clear();
            componentParameters.Clear();
            foreach (IOption iOption in group.Options)
            {
                if (iOption != option)
                    existingOptionNames.Add(iOption.Name);
            }

            if (groupComponent != null)
            {
                // Keyed case-insensitively, and the first parameter wins on duplicate names.
                Dictionary<string, IParameter> parameters = GetParametersMap(groupComponent.Component.Parameters);

                // The as-cast gives null when the value is not a VariantValue. Every source lookup
                // is then null, and each adapter gets a null variant parameter.
                VariantValue variantTypedValue = variantValue as VariantValue;
                Dictionary<string, GroupComponentParameterAdapter> added = new Dictionary<string, GroupComponentParameterAdapter>();
                foreach (IParameter originParameter in parameters.Values)
                {
                    if (!added.ContainsKey(originParameter.Name) && originParameter.CanBeVaried)
                    {
                        // get the value from the renamed parameters:
                        IParameter sourceParameter = variantTypedValue?.GetParameterByName(originParameter.Name);
                        // When the lookup returns the original itself, it is passed as both
                        // arguments. Otherwise the looked-up parameter is used, which may be null.
                        GroupComponentParameterAdapter parameter = Equals(sourceParameter, originParameter)
                            ? new GroupComponentParameterAdapter(option, variantValue, originParameter, originParameter)
                            : new GroupComponentParameterAdapter(option, variantValue, sourceParameter, originParameter);
                        componentParameters.Add(parameter);
                        added.Add(originParameter.Name, parameter);
                    }
                }

                // Only for varied values, parameters on the variation replace or extend the list.
                // Example: originals A and B, with a variation holding B and C, gives [A, B', C].
                // The replaced entry moves to the end.
                if (variantTypedValue != null && variantTypedValue.VariationKind == VariationKind.Varied)
                {
                    // new parameters could have been added to the variation
                    foreach (IParameter newParameter in variantValue.Parameters)
                    {
                        if (newParameter.CanBeVaried)
                        {
                            // This lookup uses the default case-sensitive comparer, unlike the
                            // parameter map. A variation parameter "a" does not match an original
                            // "A", so it is appended as new.
                            if (added.ContainsKey(newParameter.Name))
                            {
                                GroupComponentParameterAdapter gc = added[newParameter.Name];
                                componentParameters.Remove(gc);
                                // The replacement keeps the earlier original parameter, so the
                                // name and original value stay those of the component.
                                componentParameters.Add(new GroupComponentParameterAdapter(option, variantValue,
                                    newParameter, gc.GetOriginalParameter()));
                            }
                            else
                            {
                                componentParameters.Add(new GroupComponentParameterAdapter(option, variantValue,
                                    newParameter, null));
                            }
                        }
                    }
                }
            }
        }

        private Dictionary<string, IParameter> GetParametersMap(IReadOnlyCollection<IParameter> parameters)
        {
            // Case-insensitive keys, and only the first parameter of each name is kept.
            Dictionary<string, IParameter> parametersDictionary =
                new Dictionary<string, IParameter>(StringComparer.OrdinalIgnoreCase);
            foreach (IParameter parameter in parameters)
            {
                if (!parametersDictionary.ContainsKey(parameter.Name))
                {
                    parametersDictionary.Add(parameter.Name, parameter);
                }
            }

            return parametersDictionary;
        }
    }
}
