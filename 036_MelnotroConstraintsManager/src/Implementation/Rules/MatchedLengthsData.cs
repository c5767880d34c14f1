/*
 * Holds a matched-lengths rule: a length tolerance, a delay in picoseconds, switches for delay
 * units and within-pair matching, and an optional source-target name. The source target is stored
 * as null when undefined but shown as the "Not defined" text. The getter, the setter, Copy and the
 * snapshot in GetPropertiesState all convert between these two forms. Every property writes
 * through Set and has an Is...Changed flag keyed by its own name in ModelStates.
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
  public class MatchedLengthsData : BaseRuleData
  {
    /// <summary>
    /// Text that the SourceTarget getter returns for a null or empty field, and that the setter
    /// turns back into null.
    /// </summary>
    public const string UndefinedSourceValue = "Not defined";

    /// <summary>
    /// Defaults are a 1000 mm tolerance and 0 ps delay, with both switches off and no source
    /// target.
    /// </summary>
    private LengthValue tolerance = new LengthValue(1000, LengthUnit.Millimeter);
    private bool withinDiffPairLength;
    private TimePicosecondValue delay = new TimePicosecondValue(0);
    private bool useDelayUnits;
    private string sourceTarget;

    [OverviewProperty("Tolerance", 1)]
    [ComparableProperty(nameof(Tolerance))]
    public LengthValue Tolerance
    {
      get => tolerance;
      set => Set(ref tolerance, value);
    }

    public bool IsToleranceChanged => ModelStates[nameof(Tolerance)].IsChanged;
    [OverviewProperty("Within Diff Pair Length", 3)]
    [ComparableProperty(nameof(WithinDiffPairLength))]
    public bool WithinDiffPairLength
    {
      get => withinDiffPairLength;
      set => Set(ref withinDiffPairLength, value);
    }

    public bool IsWithinDiffPairLengthChanged => ModelStates[nameof(WithinDiffPairLength)].IsChanged;

    [OverviewProperty("Use Delay", 0)]
    [ComparableProperty(nameof(UseDelayUnits))]
    public bool UseDelayUnits
    {
      get => useDelayUnits;
      set => Set(ref useDelayUnits, value);
    }

    public bool IsUseDelayUnitsChanged => ModelStates[nameof(UseDelayUnits)].IsChanged;
    [OverviewProperty("Delay", 2)]
    [ComparableProperty(nameof(Delay))]
    public TimePicosecondValue Delay
    {
      get => delay;
      set => Set(ref delay, value);
    }

    public bool IsDelayChanged => ModelStates[nameof(Delay)].IsChanged;
    [OverviewProperty("Source Target", 4)]
    [ComparableProperty(nameof(SourceTarget))]
    public string SourceTarget
    {
      // A field of null or "" reads back as "Not defined", and any other text reads back
      // unchanged.
      get
      {
        if (string.IsNullOrEmpty(sourceTarget))
        {
          return UndefinedSourceValue;
        }
        return sourceTarget;
      }
      set
      {
        // Ordinal comparison of the exact text. Setting "Not defined" stores null, while setting
        // "" stores "" as is, which the getter still reports as "Not defined".
        if (string.Equals(value, UndefinedSourceValue))
        {
          Set(ref sourceTarget, null);
        }
        else
        {
          Set(ref sourceTarget, value);
        }
      }
    }

    public bool IsSourceTargetChanged => ModelStates[nameof(SourceTarget)].IsChanged;

    public override RuleType RuleType => RuleType.Matched_Lengths;

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
      var supportedScopes = GetAvailableScopeTypes().Union(new[] { ScopeType.DifferentialPair }).ToArray();
      return ScopeTypesValidation(availableScopes, supportedScopes);
    }

    public MatchedLengthsData()
    {
    }

    public MatchedLengthsData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
      // sourceTarget is copied through the getter, so an undefined target lands in the new field
      // as the "Not defined" text. CopyValues runs next to turn it back into null before CopyData
      // is applied.
      var data = new MatchedLengthsData(defaultSource)
      {
        tolerance = this.Tolerance,
        withinDiffPairLength = this.WithinDiffPairLength,
        delay = this.Delay,
        useDelayUnits = this.UseDelayUnits,
        sourceTarget = this.SourceTarget
      };

      CopyValues(data, defaultSource);
      CopyData(data, skipScope);
      return data;
    }

    private void CopyValues(IRuleData destination, IRuleData source)
    {
      // Reads through the getter, so a field holding the "Not defined" text, null or "" all match
      // here. The field is then reset to null directly, without going through Set.
      if(destination is MatchedLengthsData targeMatchedLengths)
      {
        if (string.Equals(targeMatchedLengths.SourceTarget, UndefinedSourceValue))
        {
          targeMatchedLengths.sourceTarget = null;
        }
      }
    }

    /// <summary>
    /// The SourceTarget snapshot is taken through the getter rather than the field, so an undefined
    /// target is captured as "Not defined", the same text its lambda returns. The other entries
    /// snapshot their fields as they are now.
    /// </summary>
    protected override IEnumerable<PropertyState> GetPropertiesState()
      => new List<PropertyState>
      {
        new PropertyState(nameof(Tolerance), new StateObject<LengthValue>(tolerance, () => this.Tolerance)),
        new PropertyState(nameof(WithinDiffPairLength), new StateObject<bool>(withinDiffPairLength, () => this.WithinDiffPairLength)),
        new PropertyState(nameof(Delay), new StateObject<TimePicosecondValue>(delay, () => this.Delay)),
        new PropertyState(nameof(UseDelayUnits), new StateObject<bool>(useDelayUnits, () => this.UseDelayUnits)),
        new PropertyState(nameof(SourceTarget), new StateObject<string>(this.SourceTarget, () => this.SourceTarget)),
      };

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
      // Throws InvalidCastException unless source is a MatchedLengthsData. The SourceTarget entry
      // reads both objects through their getters, so each side shows "Not defined" when its target
      // is undefined.
      var typedSource = (MatchedLengthsData)source;
      return new List<PropertyState>
      {
      new PropertyState(nameof(Tolerance), new StateObject<LengthValue>(() => typedSource.Tolerance, () => this.Tolerance)),
      new PropertyState(nameof(WithinDiffPairLength), new StateObject<bool>(() => typedSource.WithinDiffPairLength, () => this.WithinDiffPairLength)),
      new PropertyState(nameof(Delay), new StateObject<TimePicosecondValue>(() => typedSource.Delay, () => this.Delay)),
      new PropertyState(nameof(UseDelayUnits), new StateObject<bool>(() => typedSource.UseDelayUnits, () => this.UseDelayUnits)),
      new PropertyState(nameof(SourceTarget), new StateObject<string>(() => typedSource.SourceTarget, () => this.SourceTarget)),
      };
    }
  }
}
