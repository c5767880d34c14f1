/*
 * Holds the minimum annular ring rule, a single thickness length that defaults to 10 mils,
 * reported under the MinViaRingSize rule type. Layer scopes are accepted in addition to the base's
 * scope types. Copy and the state lists set the field directly and call CopyData, as the other
 * rule types do.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Services;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class MinimumAnnularRingData : BaseRuleData
    {
        LengthValue thickness = new LengthValue(10, LengthUnit.Mils);

        public MinimumAnnularRingData()
        {
        }

        public MinimumAnnularRingData(IRuleData source) : base(source)
        {
        }

        [ComparableProperty("Thickness")]
        public LengthValue Thickness
        {
            get => this.thickness;
            set { this.Set(ref this.thickness, value); }
        }    
        
        /// <summary>
        /// Reads the state registered under the name Thickness in GetPropertiesState.
        /// </summary>
        public bool IsThicknessChanged => this.ModelStates[nameof(this.Thickness)].IsChanged;

        public override RuleType RuleType => RuleType.MinViaRingSize;

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The thickness is copied into the backing field directly, and CopyData then copies
            // the remaining rule data.
            var rule = new MinimumAnnularRingData(defaultSource)
            {
                thickness = this.Thickness,
            };
            this.CopyData(rule, skipScope);
            return rule;
        }

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            // Layer is unioned into the base's available scope types, with duplicates removed,
            // before ScopeTypesValidation makes its decision.
            ScopeType[] supportedScopes = this.GetAvailableScopeTypes()
                                              .Union( new[]
                                                      {
                                                          ScopeType.Layer
                                                      } )
                                              .ToArray();

            return this.ScopeTypesValidation(availableScopes, supportedScopes);
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // The stored reference is the field value at the time of the call, and it is compared
            // against the live Thickness.
            return new List<PropertyState>
                   {
                       new PropertyState(nameof(this.Thickness), new StateObject<LengthValue>(this.thickness, () => this.Thickness))
                   };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // The source must be a MinimumAnnularRingData or the cast throws; its thickness is
            // read live.
            var typedSource = (MinimumAnnularRingData)source;
            return new List<PropertyState>
                   {
                       new PropertyState(nameof(this.Thickness), new StateObject<LengthValue>(() => typedSource.Thickness, () => this.Thickness)),
                   };
        }
    }
}
