/*
 * Models a rule whose content is a list of per-layer entries rather than scalar settings, so its
 * change tracking and reset work through those entries. The rule's own state lists are empty.
 * IsDirty depends on whether any entry reports a change, and ResetStates resets the base and then
 * each entry. When a template layer raises a changing event, the handler finds the entry with the
 * same Identity in this rule and sets the named property on it to the new value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class RoutingLayersData : BaseRuleData
    {
        public List<RoutingByLayerData> RoutingLayers { get; set; } = new List<RoutingByLayerData>();

        public RoutingLayersData()
        {
        }

        public RoutingLayersData(IRuleData source)
            : base(source)
        {
        }

        [OverviewProperty("Layers", 0)]
        [ComparableProperty(nameof(Layers))]
        public string Layers => string.Join(", ", RoutingLayers.Where(x => x.IsEnabled).OrderBy(x => x.Order).Select(x => x.Name));

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            RoutingLayersData copy = new RoutingLayersData(defaultSource);

            // Each entry is copied with the new rule as its owner.
            copy.RoutingLayers.AddRange(RoutingLayers.Select(l => l.Copy(copy)));

            return copy;
        }

        public override RuleType RuleType => RuleType.RoutingLayers;

        /// <summary>
        /// The null-conditional check with == true turns a null list into false instead of
        /// throwing.
        /// </summary>
        public bool IsLayersChanged => RoutingLayers?.Any(x => x.IsChanged) == true;

        public override bool IsDirty => IsLayersChanged;

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // Nothing is tracked at rule level because every tracked state lives in the
            // RoutingByLayerData entries.
            return new List<PropertyState>();
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            return new List<PropertyState>();
        }

        public override void ResetStates()
        {
            base.ResetStates();

            foreach (RoutingByLayerData part in RoutingLayers)
            {
                // Null entries are skipped.
                part?.ResetStates();
            }
        }

        private bool isRoutingLayersUpdatingProperty;

        protected override void OnTemplateRuleDataChanging(object sender, PropertyChangingEventArgs e)
        {
            // The flag stops a nested event from re-entering while a layer property is being set,
            // and cancelled changes are ignored.
            if (isRoutingLayersUpdatingProperty || IsUpdatingProperty || e.Cancel)
            {
                return;
            }

            isRoutingLayersUpdatingProperty = true;

            try
            {
                // The finally block still clears the flag when this early return is taken.
                if (string.IsNullOrEmpty(e.Change.PropertyName))
                {
                    return;
                }

                if (sender is RoutingByLayerData part)
                {
                    string propertyName = e.Change.PropertyName;

                    // Layers are matched by Identity rather than by reference, so the template's
                    // entry maps onto this rule's own entry. When nothing matches, the change is
                    // dropped.
                    RoutingByLayerData activeLayer = RoutingLayers.FirstOrDefault(x => x.Identity == part.Identity);

                    if (activeLayer == null)
                    {
                        return;
                    }

                    Delegate setProperty = ExpressionExtensions.GetPropSetter(propertyName, activeLayer, e.Change.NewValue);

                    // A null setter from GetPropSetter leaves the layer unchanged.
                    if (setProperty != null)
                    {
                        setProperty.DynamicInvoke(activeLayer, e.Change.NewValue);
                    }
                }
                else
                {
                    // Changes whose sender is not a layer entry go to the base handling.
                    base.OnTemplateRuleDataChanging(sender, e);
                }
            }
            finally
            {
                isRoutingLayersUpdatingProperty = false;
            }
        }
    }
}
