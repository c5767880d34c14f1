/*
 * Presents a routing via rule for editing: the minimum, maximum and preferred via diameter and
 * hole size, the via style (explicit MinMax bounds or Template), and the rule's templates. Getters
 * read rule data through the BaseRule helpers. Range properties take Min and Max over
 * GetPropertyValues. The min/max setters write inside an EditingService transaction and register a
 * reset of a lazily built display value through ExecuteOnCommit. Each display value is either a
 * From–To length range or, for template-style rules, a summary of the enabled templates. The
 * SetPropertyValues override switches a template rule to MinMax when a bound is edited, Initialize
 * registers the getters and comparers the base uses, and the rule-change hooks reset caches and
 * rerun validation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Rules.Routing;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// Names, titles and classifies the rule with the same values that the Name, Title and
    /// RuleClassType overrides return and the same two scope groups the constructor adds.
    /// </summary>
    [ExportRule("RoutingVias", "Routing Via Style", RuleClassType.Routing, ScopeGroupType.Net, ScopeGroupType.NetClass)]
    public class RoutingVias : BaseRule<RoutingViasData>
    {
        #region Fields

        /// <summary>
        /// Format for the template summary: a count of 3 enabled templates gives "3 templates". See
        /// GetSelectedTemplatesDisplayValue.
        /// </summary>
        private const string TemplatesPattern = "{0} templates";

        /// <summary>
        /// Lazy cache of template wrappers. Null means it is rebuilt from the rule's Templates on
        /// the next read of CurrentDataTemplates, and ResetTemplates sets it back to null.
        /// </summary>
        private ObservableCollection<RoutingViasTemplate> currentDataTemplates;
        
        /// <summary>
        /// Backing field for ValidationValueResults, which ValidateAllValue replaces through the
        /// property setter so that bindings are notified.
        /// </summary>
        private IEnumerable<IValidationConclusion> validationValueResults;
        /// <summary>
        /// Per-property display caches. Null means the matching Get...DisplayValue method runs on
        /// the next read, and each Reset...DisplayValue method sets its field back to null.
        /// </summary>
        private DisplayValue viaDiameterMinDisplayValue;
        private DisplayValue viaDiameterMaxDisplayValue;
        private DisplayValue viaHoleSizeMinDisplayValue;
        private DisplayValue viaHoleSizeMaxDisplayValue;

        /// <summary>
        /// Static, so one map from via type to display text is shared by every instance once
        /// AvailableViaTypes has built it.
        /// </summary>
        private static Dictionary<RoutingViaType, string> availableViaTypes;
        
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Adds to this instance's SupportedScopeGroups the same two scope groups that the
        /// ExportRule attribute names.
        /// </summary>
        public RoutingVias()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Net);
            SupportedScopeGroups.Add(ScopeGroupType.NetClass);
        }

        public override bool AllowEmpty => false;

        #endregion Constructors

        #region Properties

        #region Data Properties

        #region Title: ViaDiameterMin

        /// <summary>
        /// The index argument in both attributes runs from 0 to 3 across the four min/max
        /// properties.
        /// </summary>
        [OverviewProperty("Minimum Diameter", 0)]
        [ExportProperty("ViaDiameterMin", "Minimum Diameter", null, 0, true)]
        public LengthValue ViaDiameterMin
        {
            // Reads a single value through GetPropertyValue, while the From and To properties
            // below take the minimum and maximum of GetPropertyValues for the same field.
            get => GetPropertyValue(data => data.ViaDiameterMin);

            set
            {
                // The write and the cache reset are grouped in one editing transaction. The reset
                // is handed to ExecuteOnCommit rather than called at once.
                EditingService.DoInTransaction(
                    () =>
                    {
                        // Goes through the overridden SetPropertyValues. CallerMemberName yields
                        // "ViaDiameterMin" even from inside this lambda, so a template-style rule
                        // is switched to MinMax first.
                        SetPropertyValues(data => data.ViaDiameterMin, value);
                        EditingService.ExecuteOnCommit(this, obj => obj.ResetViaDiameterMinDisplayValue());
                    });
            }
        }

        /// <summary>
        /// True when any entry reports a change, and false when GetPropertyValues returns null.
        /// </summary>
        public bool IsViaDiameterMinChanged => GetPropertyValues(data => data.IsViaDiameterMinChanged)?.Any(x => x) ?? false;

        public string ViaDiameterMinTitle => "Minimum Diameter";

        /// <summary>
        /// Built on first read and kept until ResetViaDiameterMinDisplayValue clears the field.
        /// </summary>
        public DisplayValue ViaDiameterMinDisplayValue => viaDiameterMinDisplayValue ??= GetViaDiameterMinDisplayValue();

        /// <summary>
        /// Clears the cache, tells bindings to re-read the property (which rebuilds it lazily), and
        /// then calls the base hook OnDisplayValueReset. The other three Reset methods follow the
        /// same order.
        /// </summary>
        protected void ResetViaDiameterMinDisplayValue()
        {
            viaDiameterMinDisplayValue = default;
            OnPropertyChanged(nameof(ViaDiameterMinDisplayValue));
            OnDisplayValueReset();
        }
        
        /// <summary>
        /// Smallest and largest ViaDiameterMin among the values from GetPropertyValues, both null
        /// when that call returns null. For values 0.3, 0.5 and 0.4, From is 0.3 and To is 0.5.
        /// </summary>
        public LengthValue? ViaDiameterMinFrom => GetPropertyValues(data => data.ViaDiameterMin)?.Min();

        public LengthValue? ViaDiameterMinTo => GetPropertyValues(data => data.ViaDiameterMin)?.Max();

        #endregion Title: ViaDiameterMin
        
        #region Title: ViaDiameterMax

        [OverviewProperty("Maximum Diameter", 1)]
        [ExportProperty("ViaDiameterMax", "Maximum Diameter", null, 1, true)]
        public LengthValue ViaDiameterMax
        {
            get => GetPropertyValue(data => data.ViaDiameterMax);

            set
            {
                EditingService.DoInTransaction(
                    () =>
                    {
                        // Same path as ViaDiameterMin: a template-style rule becomes MinMax before
                        // the value is stored.
                        SetPropertyValues(data => data.ViaDiameterMax, value);
                        EditingService.ExecuteOnCommit(this, obj => obj.ResetViaDiameterMaxDisplayValue());
                    });
            }
        }

        public bool IsViaDiameterMaxChanged => GetPropertyValues(data => data.IsViaDiameterMaxChanged)?.Any(x => x) ?? false;

        public string ViaDiameterMaxTitle => "Maximum Diameter";

        public DisplayValue ViaDiameterMaxDisplayValue => viaDiameterMaxDisplayValue ??= GetViaDiameterMaxDisplayValue();

        protected void ResetViaDiameterMaxDisplayValue()
        {
            viaDiameterMaxDisplayValue = default;
            OnPropertyChanged(nameof(ViaDiameterMaxDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? ViaDiameterMaxFrom => GetPropertyValues(data => data.ViaDiameterMax)?.Min();

        public LengthValue? ViaDiameterMaxTo => GetPropertyValues(data => data.ViaDiameterMax)?.Max();

        #endregion Title: ViaDiameterMax

        #region Title: ViaHoleSizeMin

        [OverviewProperty("Minimum Hole", 2)]
        [ExportProperty("ViaHoleSizeMin", "Minimum Hole", null, 2, true)]
        public LengthValue ViaHoleSizeMin
        {
            get => GetPropertyValue(data => data.ViaHoleSizeMin);

            set
            {
                EditingService.DoInTransaction(
                    () =>
                    {
                        SetPropertyValues(data => data.ViaHoleSizeMin, value);
                        EditingService.ExecuteOnCommit(this, obj => obj.ResetViaHoleSizeMinDisplayValue());
                    });
            }
        }

        public bool IsViaHoleSizeMinChanged => GetPropertyValues(data => data.IsViaHoleSizeMinChanged)?.Any(x => x) ?? false;

        public string ViaHoleSizeMinTitle => "Minimum Hole";

        public DisplayValue ViaHoleSizeMinDisplayValue => viaHoleSizeMinDisplayValue ??= GetViaHoleSizeMinDisplayValue();

        protected void ResetViaHoleSizeMinDisplayValue()
        {
            viaHoleSizeMinDisplayValue = default;
            OnPropertyChanged(nameof(ViaHoleSizeMinDisplayValue));
            OnDisplayValueReset();
        }
        
        public LengthValue? ViaHoleSizeMinFrom => GetPropertyValues(data => data.ViaHoleSizeMin)?.Min();

        public LengthValue? ViaHoleSizeMinTo => GetPropertyValues(data => data.ViaHoleSizeMin)?.Max();


        #endregion Title: ViaHoleSizeMin

        #region Title: ViaHoleSizeMax

        [OverviewProperty("Maximum Hole", 3)]
        [ExportProperty("ViaHoleSizeMax", "Maximum Hole", null, 3, true)]
        public LengthValue ViaHoleSizeMax
        {
            get => GetPropertyValue(data => data.ViaHoleSizeMax);

            set
            {
                EditingService.DoInTransaction(
                    () =>
                    {
                        SetPropertyValues(data => data.ViaHoleSizeMax, value);
                        EditingService.ExecuteOnCommit(this, obj => obj.ResetViaHoleSizeMaxDisplayValue());
                    });
            }
        }

        public bool IsViaHoleSizeMaxChanged => GetPropertyValues(data => data.IsViaHoleSizeMaxChanged)?.Any(x => x) ?? false;

        public string ViaHoleSizeMaxTitle => "Maximum Hole";

        public DisplayValue ViaHoleSizeMaxDisplayValue => viaHoleSizeMaxDisplayValue ??= GetViaHoleSizeMaxDisplayValue();

        protected void ResetViaHoleSizeMaxDisplayValue()
        {
            viaHoleSizeMaxDisplayValue = default;
            OnPropertyChanged(nameof(ViaHoleSizeMaxDisplayValue));
            OnDisplayValueReset();
        }
        
        public LengthValue? ViaHoleSizeMaxFrom => GetPropertyValues(data => data.ViaHoleSizeMax)?.Min();

        public LengthValue? ViaHoleSizeMaxTo => GetPropertyValues(data => data.ViaHoleSizeMax)?.Max();
        
        #endregion Title: ViaHoleSizeMax

        /// <summary>
        /// Via style of the rule. This setter also uses SetPropertyValues, but with callerName
        /// "Style", which the override passes straight to the base.
        /// </summary>
        public RoutingViaType Style
        {
            get => GetPropertyValue(data => data.ViaType);
            set => SetPropertyValues(data => data.ViaType, value);
        }

        /// <summary>
        /// True only when all values agree and that shared style is Template. A mix of styles gives
        /// false.
        /// </summary>
        public bool IsTemplatePreferred => !IsStyleRange && Style == RoutingViaType.Template;

        /// <summary>
        /// Casts each ViaType to int so AllEnumHaveSameValues can compare them. The property is
        /// true when they do not all match.
        /// </summary>
        public bool IsStyleRange => !AllEnumHaveSameValues(GetPropertyValues(data => data.ViaType)?.Select(x => (int) x));

        /// <summary>
        /// The preferred values have no transaction, no display cache and no Is...Changed flag.
        /// Their setters pass through the override without a style switch, because their names are
        /// not in its list.
        /// </summary>
        public LengthValue ViaDiameterPreferred
        {
            get => GetPropertyValue(data => data.ViaDiameterPreferred);
            set => SetPropertyValues(data => data.ViaDiameterPreferred, value);
        }

        /// <summary>
        /// Range of preferred diameters, null when GetPropertyValues returns null.
        /// </summary>
        public LengthValue? ViaDiameterPreferredFrom => GetPropertyValues(data => data.ViaDiameterPreferred)?.Min();

        public LengthValue? ViaDiameterPreferredTo => GetPropertyValues(data => data.ViaDiameterPreferred)?.Max();

        public LengthValue ViaHoleSizePreferred
        {
            get => GetPropertyValue(data => data.ViaHoleSizePreferred);
            set => SetPropertyValues(data => data.ViaHoleSizePreferred, value);
        }

        public LengthValue? ViaHoleSizePreferredFrom => GetPropertyValues(data => data.ViaHoleSizePreferred)?.Min();

        public LengthValue? ViaHoleSizePreferredTo => GetPropertyValues(data => data.ViaHoleSizePreferred)?.Max();

        /// <summary>
        /// Wraps each template from GetPropertyValue in a RoutingViasTemplate that shares this
        /// rule's EditingService and the RaiseActiveRuleTemplatesChanged callback. If the rule has
        /// no Templates the cache stays null, so null is returned and the build is tried again on
        /// the next read.
        /// </summary>
        public ObservableCollection<RoutingViasTemplate> CurrentDataTemplates
        {
            get
            {
                if (currentDataTemplates == null)
                {
                    var templates = GetPropertyValue(data => data.Templates);

                    var rules = templates?.Select(x => new RoutingViasTemplate(x, EditingService, RaiseActiveRuleTemplatesChanged));

                    if (rules != null)
                    {
                        currentDataTemplates = new ObservableCollection<RoutingViasTemplate>(rules);
                    }
                }

                return currentDataTemplates;
            }
        }

        /// <summary>
        /// Callback handed to every template wrapper. A template edit clears all four display
        /// caches, whose template summary may now differ, and then raises the rule-changed
        /// notification.
        /// </summary>
        private void RaiseActiveRuleTemplatesChanged()
        {
            ResetDisplayValues();
            RaiseRuleChanged();
        }

        /// <summary>
        /// Drops the template cache before the base handler runs, so any read of
        /// CurrentDataTemplates during it rebuilds from current data. Revalidates after it.
        /// </summary>
        protected override void OnRuleChanged()
        {
            ResetTemplates();

            base.OnRuleChanged();

            ValidateCurrentRule();
        }

        /// <summary>
        /// Nulls the template cache and raises change for both template-related properties so that
        /// bindings re-read them.
        /// </summary>
        private void ResetTemplates()
        {
            currentDataTemplates = default;
            OnPropertyChanged(nameof(CurrentDataTemplates));
            
            OnPropertyChanged(nameof(IsTemplateSelected));
        }

        /// <summary>
        /// Reads only RuleData, unlike Style, which goes through GetPropertyValue. Null RuleData
        /// gives false.
        /// </summary>
        public bool IsTemplateSelected => RuleData?.ViaType == RoutingViaType.Template;
        
        /// <summary>
        /// Summary shown in place of a length range when the rule uses templates. Enabled templates
        /// are counted: 0 gives "0 templates", 1 gives that template's Name, and 2 gives "2
        /// templates". A null collection also gives "0 templates".
        /// </summary>
        private DisplayValue GetSelectedTemplatesDisplayValue()
        {
            if (CurrentDataTemplates == null)
            {
                return new DisplayValue(this, string.Format(TemplatesPattern, 0), nameof(ViaDiameterMinDisplayValue));
            }

            var templates = CurrentDataTemplates.Where(x => x.IsEnabled).ToList();

            if (templates.Count > 1 || templates.Count == 0)
            {
                return new DisplayValue(this, string.Format(TemplatesPattern, templates.Count), nameof(ViaDiameterMinDisplayValue));
            }
            
            return new DisplayValue(this, templates[0].Name,  nameof(ViaDiameterMinDisplayValue));
        }
        
        /// <summary>
        /// Template-style rules show the template summary. Otherwise the From/To range of
        /// ViaDiameterMin is shown. The other three getters differ only in the field they range
        /// over.
        /// </summary>
        private DisplayValue GetViaDiameterMinDisplayValue()
        {
            if (IsTemplateSelected)
            {
                return GetSelectedTemplatesDisplayValue();
            }
            
            return new DisplayValue(this, ViaDiameterMinFrom, ViaDiameterMinTo, nameof(ViaDiameterMinDisplayValue));
        }
        
        private DisplayValue GetViaDiameterMaxDisplayValue()
        {
            if (IsTemplateSelected)
            {
                return GetSelectedTemplatesDisplayValue();
            }
            
            return new DisplayValue(this,  ViaDiameterMaxFrom, ViaDiameterMaxTo, nameof(ViaDiameterMaxDisplayValue));
        }
        
        private DisplayValue GetViaHoleSizeMinDisplayValue()
        {
            if (IsTemplateSelected)
            {
                return GetSelectedTemplatesDisplayValue();
            }
            
            return new DisplayValue(this, ViaHoleSizeMinFrom, ViaHoleSizeMinTo, nameof(ViaHoleSizeMinDisplayValue));
        }
        
        private DisplayValue GetViaHoleSizeMaxDisplayValue()
        {
            if (IsTemplateSelected)
            {
                return GetSelectedTemplatesDisplayValue();
            }
            
            return new DisplayValue(this, ViaHoleSizeMaxFrom, ViaHoleSizeMaxTo, nameof(ViaHoleSizeMaxDisplayValue));
        }
        
        /// <summary>
        /// Handler for document-wide validation updates. It only re-filters the stored results and
        /// does not start a new validation.
        /// </summary>
        private void OnDocumentValidationResultsChanged(object sender, ValidationEventArgs e)
        {
            ValidateAllValue();
        }

        /// <summary>
        /// Asks the validation service to check this rule for track width, via diameter and hole
        /// size, then re-reads the matching conclusions. Does nothing without RuleData, and skips
        /// the service call when ValidationService is null.
        /// </summary>
        private void ValidateCurrentRule()
        {
            if (RuleData != null)
            {
                ValidationService?.ValidateRule(RuleData, ValidationKind.TrackWidth | ValidationKind.ViaDiameter | ValidationKind.ViaHoleSize);
                ValidateAllValue();
            }
        }

        /// <summary>
        /// Keeps the conclusions for RuleData whose ValidationKind equals the three flags combined.
        /// A conclusion tagged with ViaDiameter alone fails this equality test. A null at any step
        /// of the chain leaves the results null.
        /// </summary>
        private void ValidateAllValue()
        {
            ValidationValueResults = ValidationService?.DocumentValidationResults?.GetObjectConclusions(RuleData)
                                                                              ?.Where(p => p.ValidationKind == (ValidationKind.TrackWidth | ValidationKind.ViaDiameter | ValidationKind.ViaHoleSize));
        }

        /// <summary>
        /// The setter raises change under the property's own name through CallerMemberName.
        /// </summary>
        public IEnumerable<IValidationConclusion> ValidationValueResults
        {
            get => validationValueResults;
            set
            {
                validationValueResults = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Intercepts every plural write. When the rule uses templates and the write comes from one
        /// of the four min/max properties, the style is set to MinMax and the value stored, both in
        /// one transaction, so editing a bound puts the rule on explicit bounds. Preferred values,
        /// Style and other callers go to the base unchanged.
        /// </summary>
        public override bool SetPropertyValues<TValue>(Expression<Func<RoutingViasData, TValue>> expression,
                                          TValue value,
                                          [CallerMemberName] string callerName = null,
                                          bool raisePropertyChanging = true)
        {
            if (IsTemplateSelected)
            {
                if (callerName is nameof(ViaDiameterMin)  or nameof(ViaDiameterMax) 
                                                          or nameof(ViaHoleSizeMin) or nameof(ViaHoleSizeMax))
                {
                    return EditingService.DoInTransaction(() =>
                    {
                        // This assignment re-enters this method with callerName "Style", which is
                        // not in the list, so it does not recurse.
                        Style = RoutingViaType.MinMax;
                        return base.SetPropertyValues(expression, value, callerName, raisePropertyChanging);
                    });
                }
            }

            return base.SetPropertyValues(expression, value, callerName, raisePropertyChanging);
        }

        #endregion Data Properties

        #region Current Data Properties

        /// <summary>
        /// The CurrentData setters use SetPropertyValue, not the overridden plural method, so they
        /// do not switch a template rule to MinMax.
        /// </summary>
        public RoutingViaType CurrentDataViaTypes
        {
            get => GetPropertyValue(data => data.ViaType);
            set => SetPropertyValue(data => data.ViaType, value);
        }

        /// <summary>
        /// Built once on first read by walking every RoutingViaType value and pairing it with its
        /// display text from EnumHelper. Initialize uses it to render the Style value.
        /// </summary>
        public Dictionary<RoutingViaType, string> AvailableViaTypes
        {
            get
            {
                if (availableViaTypes == null)
                {
                    availableViaTypes = new Dictionary<RoutingViaType, string>();

                    foreach (var value in EnumHelper<RoutingViaType>.GetValues())
                    {
                        string viaType = EnumHelper<RoutingViaType>.GetDisplayValue(value);

                        availableViaTypes.Add(value, viaType);
                    }
                }

                return availableViaTypes;
            }
        }

        /// <summary>
        /// Same transaction and commit-time cache reset as ViaDiameterMin, but through the singular
        /// setter.
        /// </summary>
        public LengthValue CurrentDataViaDiameterMin
        {
            get => GetPropertyValue(data => data.ViaDiameterMin);

            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.ViaDiameterMin, value);
                    EditingService.ExecuteOnCommit(this, x => x.ResetViaDiameterMinDisplayValue());
                });
            }
        }

        public LengthValue CurrentDataViaDiameterMax
        {
            get => GetPropertyValue(data => data.ViaDiameterMax);

            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.ViaDiameterMax, value);
                    EditingService.ExecuteOnCommit(this, x => x.ResetViaDiameterMaxDisplayValue());
                });
            }
        }

        public LengthValue CurrentDataViaDiameterPreferred
        {
            get => GetPropertyValue(data => data.ViaDiameterPreferred);
            set => SetPropertyValue(data => data.ViaDiameterPreferred, value);
        }

        public LengthValue CurrentDataViaHoleSizeMin
        {
            get => GetPropertyValue(data => data.ViaHoleSizeMin);

            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.ViaHoleSizeMin, value);
                    EditingService.ExecuteOnCommit(this, x => x.ResetViaHoleSizeMinDisplayValue());
                });
            }
        }

        public LengthValue CurrentDataViaHoleSizeMax
        {
            get => GetPropertyValue(data => data.ViaHoleSizeMax);

            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.ViaHoleSizeMax, value);
                    EditingService.ExecuteOnCommit(this, x => x.ResetViaHoleSizeMaxDisplayValue());
                });
            }
        }

        public LengthValue CurrentDataViaHoleSizePreferred
        {
            get => GetPropertyValue(data => data.ViaHoleSizePreferred);
            set => SetPropertyValue(data => data.ViaHoleSizePreferred, value);
        }

        /// <summary>
        /// Each Compare...Property method checks both rule data objects through IsPassedDataCorrect
        /// and treats them as unequal when that check fails. Otherwise CompareVias decides.
        /// </summary>
        private bool CompareViaHoleSizeMaxProperty(IRuleData ruleData1, IRuleData ruleData2)
        {
            if (IsPassedDataCorrect(ruleData1, ruleData2, out var vias1, out var vias2))
            {
                return CompareVias(vias1, vias2, data => data.ViaHoleSizeMax);
            }
            return false;
        }
        
        private bool CompareViaHoleSizePreferredProperty(IRuleData ruleData1, IRuleData ruleData2)
        {
            if (IsPassedDataCorrect(ruleData1, ruleData2, out var vias1, out var vias2))
            {
                return CompareVias(vias1, vias2, data => data.ViaHoleSizePreferred);
            }
            return false;
        }

        private bool CompareViaHoleSizeMinProperty(IRuleData ruleData1, IRuleData ruleData2)
        {
            if (IsPassedDataCorrect(ruleData1, ruleData2, out var vias1, out var vias2))
            {
                return CompareVias(vias1, vias2, data => data.ViaHoleSizeMin);
            }
            return false;
        }

        private bool CompareViaDiameterMaxProperty(IRuleData ruleData1, IRuleData ruleData2)
        {
            
            if (IsPassedDataCorrect(ruleData1, ruleData2, out var vias1, out var vias2))
            {
                return CompareVias(vias1, vias2, data => data.ViaDiameterMax);
            }
            return false;
        }

        private bool CompareViaDiameterPreferredProperty(IRuleData ruleData1, IRuleData ruleData2)
        {
            if (IsPassedDataCorrect(ruleData1, ruleData2, out var vias1, out var vias2))
            {
                return CompareVias(vias1, vias2, data => data.ViaDiameterPreferred);
            }
            return false;
        }

        private bool CompareViaDiameterMinProperty(IRuleData ruleData1, IRuleData ruleData2)
        {
            if (IsPassedDataCorrect(ruleData1, ruleData2, out var vias1, out var vias2))
            {
                return CompareVias(vias1, vias2, data => data.ViaDiameterMin);
            }
            return false;
        }
        
        /// <summary>
        /// Values count as equal only when the via types match too. Two MinMax rules with equal
        /// ViaDiameterMin compare true, while a MinMax rule and a Template rule compare false even
        /// when their lengths are equal.
        /// </summary>
        private bool CompareVias(RoutingViasData vias1, RoutingViasData vias2, Func<RoutingViasData, LengthValue> func)
        {
            if (vias1.ViaType != vias2.ViaType)
            {
                return false;
            }
            
            return func(vias1) == func(vias2);
        }
        
        #endregion Current Data Properties

        /// <summary>
        /// Registers with the base a name, a title, a value getter and a comparer for each
        /// property. Length values read as UndefinedValue unless the style is MinMax, and Templates
        /// reads as UndefinedValue when it is MinMax, so each property carries a value only for the
        /// style it applies to.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty("Rooms", "Rooms", x => 
                                            GetDataValue<string>(x, d => FormatScopesData(d, ScopeType.Room)),
                                            (d, d1) => CompareScopesData(d, d1, ScopeType.Room), true);
            RegisterCompatibleProperty("DrillPairs", "DrillPairs", x => 
                                            GetDataValue<string>(x, d => FormatScopesData(d, ScopeType.DrillPair)),
                                            (d, d1) => CompareScopesData(d, d1, ScopeType.DrillPair), true);
            
            // Style is rendered through AvailableViaTypes, so the text is the enum's display
            // value.
            RegisterCompatibleProperty(nameof(Style), nameof(Style), 
                          x => GetDataValue<string>(x, d => AvailableViaTypes[d.ViaType]),
                          (d, d1) => CompareValues(d, d1, (data1, data2) => data1.ViaType == data2.ViaType), false);

            RegisterCompatibleProperty(nameof(ViaDiameterMin), ViaDiameterMinTitle,
                                       x => GetDataValue(x, d => d.ViaType != RoutingViaType.MinMax ? UndefinedValue : d.ViaDiameterMin),
                                       CompareViaDiameterMinProperty, false);

            RegisterCompatibleProperty(nameof(ViaDiameterPreferred), "Preferred Diameter",
                                       x => GetDataValue(x, d => d.ViaType != RoutingViaType.MinMax ? UndefinedValue : d.ViaDiameterPreferred),
                                       CompareViaDiameterPreferredProperty, false);

            RegisterCompatibleProperty(nameof(ViaDiameterMax), ViaDiameterMaxTitle,
                                       x => GetDataValue(x, d => d.ViaType != RoutingViaType.MinMax ? UndefinedValue : d.ViaDiameterMax),
                                       CompareViaDiameterMaxProperty, false);


            RegisterCompatibleProperty(nameof(ViaHoleSizeMin), ViaHoleSizeMinTitle,
                                       x => GetDataValue(x, d => d.ViaType != RoutingViaType.MinMax ? UndefinedValue : d.ViaHoleSizeMin),
                                       CompareViaHoleSizeMinProperty, false);

            RegisterCompatibleProperty(nameof(ViaHoleSizePreferred), "Preferred Size",
                                       x => GetDataValue(x, d => d.ViaType != RoutingViaType.MinMax ? UndefinedValue : d.ViaHoleSizePreferred),
                                       CompareViaHoleSizePreferredProperty, false);

            RegisterCompatibleProperty(nameof(ViaHoleSizeMax), ViaHoleSizeMaxTitle,
                                       x => GetDataValue(x, d => d.ViaType != RoutingViaType.MinMax ? UndefinedValue : d.ViaHoleSizeMax),
                                       CompareViaHoleSizeMaxProperty, false);

            // Templates are compared by their TemplatesStr strings, whatever the via type.
            RegisterCompatibleProperty("Templates", "Templates",
                                    x => GetDataValue<object>(x, d => d.ViaType == RoutingViaType.MinMax ? UndefinedValue : d.TemplatesStr),
                                    (d, d1) => CompareValues(d, d1, (data1, data2) => data1.TemplatesStr == data2.TemplatesStr), false);

            // Ties each display property name to the same factory its lazy getter uses.
            RegisterDisplayProperty(nameof(ViaDiameterMinDisplayValue), GetViaDiameterMinDisplayValue);
            RegisterDisplayProperty(nameof(ViaDiameterMaxDisplayValue), GetViaDiameterMaxDisplayValue);
            RegisterDisplayProperty(nameof(ViaHoleSizeMinDisplayValue), GetViaHoleSizeMinDisplayValue);
            RegisterDisplayProperty(nameof(ViaHoleSizeMaxDisplayValue), GetViaHoleSizeMaxDisplayValue);
        }
        
        #endregion Properties

        #region Override

        /// <summary>
        /// After the base notification, each min/max value is announced again and its display cache
        /// cleared. The CurrentData properties are announced next, and the template cache is reset
        /// last.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            OnPropertyChanged(nameof(ViaDiameterMin));
            ResetViaDiameterMinDisplayValue();
            OnPropertyChanged(nameof(ViaDiameterMax));
            ResetViaDiameterMaxDisplayValue();
            OnPropertyChanged(nameof(ViaHoleSizeMin));
            ResetViaHoleSizeMinDisplayValue();
            OnPropertyChanged(nameof(ViaHoleSizeMax));
            ResetViaHoleSizeMaxDisplayValue();

            
            #region Data Notify

            OnPropertyChanged(nameof(CurrentDataViaTypes));
            OnPropertyChanged(nameof(CurrentDataViaDiameterMin));
            OnPropertyChanged(nameof(CurrentDataViaDiameterMax));
            OnPropertyChanged(nameof(CurrentDataViaDiameterPreferred));
            OnPropertyChanged(nameof(CurrentDataViaHoleSizeMin));
            OnPropertyChanged(nameof(CurrentDataViaHoleSizeMax));
            OnPropertyChanged(nameof(CurrentDataViaHoleSizePreferred));

            #endregion Data Notify

            NotifyPropertiesChangedImpl();
        }

        /// <summary>
        /// Clears all four caches inside a display-value batch. The finally block closes the batch
        /// even when a reset throws, so Begin and End stay paired.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();

            try
            {
                ResetViaDiameterMinDisplayValue();
                ResetViaDiameterMaxDisplayValue();
                ResetViaHoleSizeMinDisplayValue();
                ResetViaHoleSizeMaxDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        /// <summary>
        /// Only the four min/max change flags count. Preferred values, style and templates do not
        /// affect IsChanged.
        /// </summary>
        public override bool IsChanged => IsViaDiameterMinChanged || IsViaDiameterMaxChanged || IsViaHoleSizeMinChanged || IsViaHoleSizeMaxChanged;

        /// <summary>
        /// Refreshes the scope parts, then rewires validation and resets the templates for the
        /// newly current rule.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
            OnCurrentRuleChangedImpl();
        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription however often this
        /// runs. Removing a handler that is not attached does nothing.
        /// </summary>
        private void OnCurrentRuleChangedImpl()
        {
            if (ValidationService != null)
            {
                ValidationService.OnDocumentValidationResultsChanged -= OnDocumentValidationResultsChanged;
                ValidationService.OnDocumentValidationResultsChanged += OnDocumentValidationResultsChanged;
            }

            ResetTemplates();
        }

        /// <summary>
        /// Template cache reset that runs at the end of NotifyPropertiesChanged, so the collection
        /// is rebuilt from the new data.
        /// </summary>
        private void NotifyPropertiesChangedImpl()
        {
            ResetTemplates();
        }

        /// <summary>
        /// These overrides repeat the name, title and class given in the ExportRule attribute.
        /// </summary>
        public override string Name => "RoutingVias";

        public override string Title => "Routing Via Style";

        public override RuleClassType RuleClassType => RuleClassType.Routing;

        #endregion Overrides
    }
}
