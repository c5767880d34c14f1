/*
 * Holds a single integer limit on via count, defaulting to 1000, with the same Set, change flag,
 * copy and state pattern as the other rule data classes.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
  public class MaximumViaCountData : BaseRuleData
  {
    private int viaCount = 1000;

    [OverviewProperty("Max Via Count", 0)]
    [ComparableProperty(nameof(ViaCount))]
    public int ViaCount
    {
      get => viaCount;
      set => Set(ref viaCount, value);
    }

    public bool IsViaCountChanged => ModelStates[nameof(ViaCount)].IsChanged;

    public override RuleType RuleType => RuleType.MaximumViaCount;

    public MaximumViaCountData()
    {
    }

    public MaximumViaCountData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
      // The initializer runs after the constructor has taken defaultSource, so the copied count
      // replaces it before CopyData runs.
      var data = new MaximumViaCountData(defaultSource)
      {
        viaCount = this.ViaCount
      };

      CopyData(data, skipScope);
      return data;
    }

    /// <summary>
    /// Pairs the count captured now with a lambda that rereads ViaCount on each call.
    /// </summary>
    protected override IEnumerable<PropertyState> GetPropertiesState()
      => new List<PropertyState>
      {
        new PropertyState(nameof(ViaCount), new StateObject<int>(viaCount, () => this.ViaCount)),
      };

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
      // Any source that is not a MaximumViaCountData throws InvalidCastException here.
      var typedSource = (MaximumViaCountData)source;
      return new List<PropertyState>
      {
      new PropertyState(nameof(ViaCount), new StateObject<int>(() => typedSource.ViaCount, () => this.ViaCount)),
      };
    }
  }
}
