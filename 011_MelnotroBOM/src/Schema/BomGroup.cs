/*
 * Represents several components as one BOM row whose parameters are rebuilt from its members.
 * Members live in an observable list; at construction and after each change the list is optionally
 * re-sorted by designator, and the group's parameter dictionary is cleared and refilled. Each
 * parameter name found on any member becomes at most one group parameter: quantity names become
 * the members' sum, and other names become text built from the members' values, with placeholders
 * for missing or empty values. The group has no catalog item of its own and reports its first
 * member's.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using BomCatalog = Melnotro.BOM.Catalog;

namespace Melnotro.BOM.Schema
{
    internal sealed class BomGroup: BomComponent, IBomGroup
    {
        private readonly ObservableCollection<IBomComponent> components = new ObservableCollection<IBomComponent>();
        /// <summary>
        /// Placeholders for a member lacking the parameter and for a member whose value is empty;
        /// they can appear inside joined group text.
        /// </summary>
        private const     string NoParameterValue                        = "[NoParam]";
        private const     string EmptyParameterValue                     = "[NoValue]";

        private static readonly IEnumerable<string> NoValueSet = new string[] { NoParameterValue, EmptyParameterValue };

        private readonly bool sorted;
        /// <summary>
        /// Read from the manager options once at construction; later option changes do not affect
        /// this group.
        /// </summary>
        private readonly bool noDuplicateParameterValues;

        public BomGroup(IBomSchema schema, params IBomComponent[] components) : this(schema, components.AsEnumerable(), true)
        {
        }

        public BomGroup(IBomSchema schema, IEnumerable<IBomComponent> components, bool sorted = true) : this(schema, components, null, sorted)
        {
        }

        [SuppressMessage("ReSharper", "ImpureMethodCallOnReadonlyValueField", Justification = "BOM is a hierarchical structure and circular references are what we want.")]
        public BomGroup(IBomSchema schema, IEnumerable<IBomComponent> components, IBomComponent parent, bool sorted = true) : base(schema, null, 0)
        {
            Parent = parent;
            noDuplicateParameterValues = schema.Manager.Options.NoDuplicateParameterValuesInGroup;
            this.sorted = sorted;
            // Members are added before the change handler is attached, so the initial fill is
            // sorted here and parameters are built once by the explicit call below.
            this.components.AddRange(sorted ? SortComponents(components) : components);
            this.components.CollectionChanged += Components_CollectionChanged;

            RefreshParameters();
        }

        /// <summary>
        /// Only the setter is overridden; it also moves each current member to the new schema so
        /// group and members share it.
        /// </summary>
        public override IBomSchema Schema
        {
            set
            {
                base.Schema = value;
                foreach (var component in components)
                {
                    component.AsObject().Schema = value;
                }
            }
        }

        /// <summary>
        /// Null for an empty group.
        /// </summary>
        public override BomCatalog.IBomCatalogItem CatalogItem => components.FirstOrDefault()?.CatalogItem;

        public IList<IBomComponent> Components => components;

        #region Events
        private void Components_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Each collection change re-sorts the whole list when sorting is on and rebuilds all
            // group parameters.
            if (sorted)
            {
                components.Assign(SortComponents(components).ToList());
            }
            RefreshParameters();
        }
        #endregion

        #region ParameterGroup methods
        /// <summary>
        /// Uses the shared designator-only comparer, ascending.
        /// </summary>
        private IEnumerable<IBomComponent> SortComponents(IEnumerable<IBomComponent> components) => components.OrderBy(component => component, BomComponentComparer.Designator);

        private void RefreshParameters()
        {
            Parameters.Clear();

            // Merge the parameters of all the components in the group to form
            // parameters for the group.
            var parameterDefs = GetParameterDefinitions();

            foreach (var parameterDef in parameterDefs)
            {
                var parameter = GetGroupParameter(parameterDef);
                if (parameter != null)
                {
                    Parameters.Add(parameter);
                }
            }
        }

        private IEnumerable<IBomParameterDefinition> GetParameterDefinitions()
        {
            // Holds each distinct definition across all members once, as judged by
            // BomParameterDefinitionEqualityComparer.
            var set = new HashSet<IBomParameterDefinition>(new BomParameterDefinitionEqualityComparer(true));
            foreach (var component in components)
            {
                set.UnionWith(component.Parameters);
            }

            return set;
        }

        private IBomParameter GetGroupParameter(IBomParameterDefinition parameterDef)
        {
            var parameterName = parameterDef.Name;

            // Quantity is special...
            // must always be a sum of the components combined quantities
            if (parameterName.StartsWith("Quantity", StringComparison.OrdinalIgnoreCase) &&
                IsQuantityParameter(parameterDef)
            )
            {
                // The prefix test is a quick filter; IsQuantityParameter then confirms the name.
                // Example: members with Quantity 1, 2 and 0 give the group a Quantity of 3.
                return new BomParameter<int>(parameterName, components.Sum(cmp => cmp.Parameters.IntValue[parameterName]), BomParameterSource.ForVariant);
            }
            else
            {
                var collection = new List<string>();
                
                foreach (var component in components)
                {
                    string value;
                    if (
                        component.Parameters.TryGet(parameterName,
                            out var parameter))
                    {
                        // ensure the parameter is valid by accessing its value
                        value = parameter.StrValue;
                        // Missing and empty values are kept apart so an all-missing name can be
                        // dropped while an all-empty one survives as empty text.
                        if (string.IsNullOrEmpty(value)) value = EmptyParameterValue;
                    }
                    else
                    {
                        value = NoParameterValue;
                    }

                    // Add this parameters string value to the collection.
                    collection.Add(value);
                }

                // Case-insensitive, so 10k and 10K count as one distinct value.
                var set = new HashSet<string>(collection, StringComparer.OrdinalIgnoreCase);

                string text;

                // Covers members that are all missing or empty; an empty group gives an empty set,
                // which is also a subset, so it returns null and the parameter is left out.
                if (set.IsSubsetOf(NoValueSet))
                {
                    // If the *ONLY* unique value is lacking, then the result is empty...
                    if (!set.Contains(EmptyParameterValue)) return null;
                    text = "";
                }
                else
                {
                    // Otherwise join the set of unique values with a comma if duplicates are not to be shown,
                    if (noDuplicateParameterValues)
                    {
                        // Distinct values only: members with 10k, 10k and 4k7 give the two
                        // distinct values joined by a comma, in the set's enumeration order.
                        text = string.Join(", ", set);
                    }
                    //  or all the values in the list if duplicates are to be shown,
                    //  or just the value if all values are the same.
                    else
                    {
                        // Here the same members give 10k, 10k, 4k7 in member order, placeholders
                        // included; when all values match ignoring case, the first member's text
                        // is used.
                        text = set.Count > 1 ? string.Join(", ", collection) : collection[0];
                    }
                }

                // Create the aggregated parameter we want to associate with this component.
                var docReferences = (parameterDef as IBomParameter)?.DocumentReferences;

                // Document references come from the definition only when it is also a parameter;
                // if the factory rejects the definition, a plain string parameter with the same
                // name, source and comparer is built instead.
                try
                {
                    return Schema.Factory.CreateParameter(parameterDef, text, docReferences);
                }
                catch // If ParameterDefinition is not supported by Factory.
                {
                    return Schema.Factory.CreateParameter(parameterName, text, BomParameterType.String, docReferences, parameterDef.Source, false, parameterDef.Comparer);
                }
            }
        }
        #endregion


        private bool IsQuantityParameter(IBomParameterDefinition parameterDef)
        {
            // A name counts as a quantity when it equals Quantity or the per-variant quantity name
            // of any repository variant, ignoring case.
            if (parameterDef.Name.Equals("Quantity", StringComparison.OrdinalIgnoreCase)) return true;

            foreach (var variant in Schema.Manager.Repository.Variants)
            {
                if (parameterDef.Name.Equals(ParameterName.QuantityForVariant(variant), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
