/*
 * Holds the six editable settings of a back-drilling rule: two lengths, two tolerances and two
 * layer switches. Each setting is kept in a private field and written through the base class Set.
 * Each setting also has a matching Is...Changed flag, read from ModelStates under the property's
 * own name, which is the same name the two GetPropertiesState overloads give their entries. Copy
 * builds a new instance from a default source, then overwrites its fields with this instance's
 * values before handing it to CopyData.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
  public class BackDrillingData : BaseRuleData
  {
    /// <summary>
    /// Defaults are a 15 mm stub, 0.5 mm oversize, zero tolerance on both sides, and both outer
    /// layers switched on.
    /// </summary>
    private LengthValue stubLength = new LengthValue(15, LengthUnit.Millimeter);
    private LengthValue overSize = new LengthValue(0.5, LengthUnit.Millimeter);
    private LengthValue tolerancePlus = new LengthValue(0, LengthUnit.Millimeter);
    private LengthValue toleranceMinus = new LengthValue(0, LengthUnit.Millimeter);
    private bool useTopLayer = true;
    private bool useBottomLayer = true;

    [OverviewProperty("Max Stub Length", 0)]
    [ComparableProperty(nameof(StubLength))]
    public LengthValue StubLength
    {
      get => stubLength;
      set => Set(ref stubLength, value);
    }

    /// <summary>
    /// Indexes ModelStates by nameof(StubLength), the same key GetPropertiesState uses, so a rename
    /// keeps both in step.
    /// </summary>
    public bool IsStubLengthChanged => ModelStates[nameof(StubLength)].IsChanged;
    [OverviewProperty("BackDrill OverSize", 1)]
    [ComparableProperty(nameof(OverSize))]
    public LengthValue OverSize
    {
      get => overSize;
      set => Set(ref overSize, value);
    }

    public bool IsOverSizeChanged => ModelStates[nameof(OverSize)].IsChanged;

    [OverviewProperty("Tolerance +", 2)]
    [ComparableProperty(nameof(TolerancePlus))]
    public LengthValue TolerancePlus
    {
      get => tolerancePlus;
      set => Set(ref tolerancePlus, value);
    }

    public bool IsTolerancePlusChanged => ModelStates[nameof(TolerancePlus)].IsChanged;

    [OverviewProperty("Tolerance -", 3)]
    [ComparableProperty(nameof(ToleranceMinus))]
    public LengthValue ToleranceMinus
    {
      get => toleranceMinus;
      set => Set(ref toleranceMinus, value);
    }

    public bool IsToleranceMinusChanged => ModelStates[nameof(ToleranceMinus)].IsChanged;

    [OverviewProperty("Top Layer", 4)]
    [ComparableProperty(nameof(UseTopLayer))]
    public bool UseTopLayer
    {
      get => useTopLayer;
      set => Set(ref useTopLayer, value);
    }

    public bool IsUseTopLayerChanged => ModelStates[nameof(UseTopLayer)].IsChanged;
    [OverviewProperty("Bottom Layer", 5)]
    [ComparableProperty(nameof(UseBottomLayer))]
    public bool UseBottomLayer
    {
      get => useBottomLayer;
      set => Set(ref useBottomLayer, value);
    }

    public bool IsUseBottomLayerChanged => ModelStates[nameof(UseBottomLayer)].IsChanged;

    public override RuleType RuleType => RuleType.BackDrilling;

    public BackDrillingData()
    {
    }

    public BackDrillingData(IRuleData source) : base(source)
    {
    }

    /// <summary>
    /// The object initializer runs after the BackDrillingData(defaultSource) constructor, so these
    /// six values replace whatever that constructor set, and assigning the fields directly skips
    /// Set for them. CopyData is then applied to the finished copy, with skipScope passed through
    /// unchanged.
    /// </summary>
    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
      var data = new BackDrillingData(defaultSource)
      {
        stubLength = this.StubLength,
        overSize = this.OverSize,
        tolerancePlus = this.TolerancePlus,
        toleranceMinus = this.ToleranceMinus,
        useTopLayer = this.UseTopLayer,
        useBottomLayer = this.UseBottomLayer,
      };

      CopyData(data, skipScope);
      return data;
    }

    /// <summary>
    /// Each entry pairs the field's value at the time of this call, held as a snapshot, with a
    /// lambda that reads the property again whenever it is invoked, so later edits show through the
    /// lambda but not the snapshot.
    /// </summary>
    protected override IEnumerable<PropertyState> GetPropertiesState()
      => new List<PropertyState>
      {
        new PropertyState(nameof(StubLength), new StateObject<LengthValue>(stubLength, () => this.StubLength)),
        new PropertyState(nameof(OverSize), new StateObject<LengthValue>(overSize, () => this.OverSize)),
        new PropertyState(nameof(TolerancePlus), new StateObject<LengthValue>(tolerancePlus, () => this.TolerancePlus)),
        new PropertyState(nameof(ToleranceMinus), new StateObject<LengthValue>(toleranceMinus, () => this.ToleranceMinus)),
        new PropertyState(nameof(UseTopLayer), new StateObject<bool>(useTopLayer, () => this.UseTopLayer)),
        new PropertyState(nameof(UseBottomLayer), new StateObject<bool>(useBottomLayer, () => this.UseBottomLayer)),
      };

    /// <summary>
    /// Here both sides are lambdas, one reading the given source and the other this instance, so
    /// each entry follows later edits on either object. The cast demands a BackDrillingData: any
    /// other rule type throws InvalidCastException, and a null source only fails once a lambda is
    /// invoked.
    /// </summary>
    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
      var typedSource = (BackDrillingData)source;
      return new List<PropertyState>
      {
      new PropertyState(nameof(StubLength), new StateObject<LengthValue>(() => typedSource.StubLength, () => this.StubLength)),
      new PropertyState(nameof(OverSize), new StateObject<LengthValue>(() => typedSource.OverSize, () => this.OverSize)),
      new PropertyState(nameof(TolerancePlus), new StateObject<LengthValue>(() => typedSource.TolerancePlus, () => this.TolerancePlus)),
      new PropertyState(nameof(ToleranceMinus), new StateObject<LengthValue>(() => typedSource.ToleranceMinus, () => this.ToleranceMinus)),
      new PropertyState(nameof(UseTopLayer), new StateObject<bool>(() => typedSource.UseTopLayer, () => this.UseTopLayer)),
      new PropertyState(nameof(UseBottomLayer), new StateObject<bool>(() => typedSource.UseBottomLayer, () => this.UseBottomLayer)),
      };
    }
  }
}
