/*
 * Holds a length rule's limits: a minimum and maximum length, a minimum and maximum delay in
 * picoseconds, and a switch for delay units. Every property writes through Set and exposes an
 * Is...Changed flag looked up in ModelStates by its own name, matching the names the
 * GetPropertiesState overloads assign. The rule also accepts the differential-pair scope on top of
 * the base class's scope types. Copy clones these five values onto an instance built from a
 * default source.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
  public class LengthData : BaseRuleData
  {
    private bool useDelayUnits;

    /// <summary>
    /// Defaults run from 0 mm to 100000 mm for length, with 0 ps for both delays and delay units
    /// off.
    /// </summary>
    private LengthValue minimum = new LengthValue(0, LengthUnit.Millimeter);
    private LengthValue maximum = new LengthValue(100000, LengthUnit.Millimeter);
    private TimePicosecondValue minimumDelay = new TimePicosecondValue(0);
    private TimePicosecondValue maximumDelay = new TimePicosecondValue(0);

    [OverviewProperty("Minimum", 0)]
    [ComparableProperty(nameof(Minimum))]
    public LengthValue Minimum
    {
      get => minimum;
      set => Set(ref minimum, value);
    }

    public bool IsMinimumChanged => ModelStates[nameof(Minimum)].IsChanged;

    [OverviewProperty("Maximum", 1)]
    [ComparableProperty(nameof(Maximum))]
    public LengthValue Maximum
    {
      get => maximum;
      set => Set(ref maximum, value);
    }

    [OverviewProperty("Max Delay", 4)]
    [ComparableProperty(nameof(MaximumDelay))]
    public TimePicosecondValue MaximumDelay
    {
      get => maximumDelay;
      set => Set(ref maximumDelay, value);
    }

    public bool IsMaximumDelayChanged => ModelStates[nameof(MaximumDelay)].IsChanged;

    [OverviewProperty("Min Delay", 2)]
    [ComparableProperty(nameof(MinimumDelay))]
    public TimePicosecondValue MinimumDelay
    {
      get => minimumDelay;
      set => Set(ref minimumDelay, value);
    }

    public bool IsMinimumDelayChanged => ModelStates[nameof(MinimumDelay)].IsChanged;

    public bool IsMaximumChanged => ModelStates[nameof(Maximum)].IsChanged;

    [OverviewProperty("Use Delay", 3)]
    [ComparableProperty(nameof(UseDelayUnits))]
    public bool UseDelayUnits
    {
      get => useDelayUnits;
      set => Set(ref useDelayUnits, value);
    }

    public bool IsUseDelayUnitsChanged => ModelStates[nameof(UseDelayUnits)].IsChanged;

    public override RuleType RuleType => RuleType.Max_Min_Length;

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
      // Union adds DifferentialPair only when GetAvailableScopeTypes does not already list it,
      // since Union drops duplicates; ToArray fixes the result before it is handed to
      // ScopeTypesValidation.
      var supportedScopes = GetAvailableScopeTypes().Union(new[] { ScopeType.DifferentialPair }).ToArray();
      return ScopeTypesValidation(availableScopes, supportedScopes);
    }

    public LengthData()
    {
    }

    public LengthData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
      // The initializer runs after the constructor has taken defaultSource, so these five fields
      // override it, and writing the fields directly bypasses Set.
      var data = new LengthData(defaultSource)
      {
        minimum = this.Minimum,
        maximum = this.Maximum,
        maximumDelay = this.MaximumDelay,
        minimumDelay = this.MinimumDelay,
        useDelayUnits = this.UseDelayUnits,
      };

      CopyData(data, skipScope);
      return data;
    }

    /// <summary>
    /// Each entry holds the field value captured now next to a lambda that rereads the property on
    /// every call, so the two can differ after an edit.
    /// </summary>
    protected override IEnumerable<PropertyState> GetPropertiesState()
      => new List<PropertyState>
      {
        new PropertyState(nameof(Minimum), new StateObject<LengthValue>(minimum, () => this.Minimum)),
        new PropertyState(nameof(Maximum), new StateObject<LengthValue>(maximum, () => this.Maximum)),
        new PropertyState(nameof(MaximumDelay), new StateObject<TimePicosecondValue>(maximumDelay, () => this.MaximumDelay)),
        new PropertyState(nameof(MinimumDelay), new StateObject<TimePicosecondValue>(minimumDelay, () => this.MinimumDelay)),
        new PropertyState(nameof(UseDelayUnits), new StateObject<bool>(useDelayUnits, () => this.UseDelayUnits)),
      };

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
      // Throws InvalidCastException unless source is a LengthData. Both lambdas then read live
      // values, the source's on one side and this instance's on the other.
      var typedSource = (LengthData)source;
      return new List<PropertyState>
      {
      new PropertyState(nameof(Minimum), new StateObject<LengthValue>(() => typedSource.Minimum, () => this.Minimum)),
      new PropertyState(nameof(Maximum), new StateObject<LengthValue>(() => typedSource.Maximum, () => this.Maximum)),
      new PropertyState(nameof(MaximumDelay), new StateObject<TimePicosecondValue>(() => typedSource.MaximumDelay, () => this.MaximumDelay)),
      new PropertyState(nameof(MinimumDelay), new StateObject<TimePicosecondValue>(() => typedSource.MinimumDelay, () => this.MinimumDelay)),
      new PropertyState(nameof(UseDelayUnits), new StateObject<bool>(() => typedSource.UseDelayUnits, () => this.UseDelayUnits)),
      };
    }
  }
}
