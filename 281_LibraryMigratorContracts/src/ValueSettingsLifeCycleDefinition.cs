/*
 * Settings value wrapping a LifeCycleDefinition. Clone lets the base copy Source and IsReadOnly
 * onto a fresh instance, then assigns Value.
 */
#region using


#endregion

namespace LibraryMigrator.Contracts {
  public class ValueSettingsLifeCycleDefinition : ValueSettingsBase {
    public LifeCycleDefinition Value { get; set; }

    public override object Clone() {
      ValueSettingsLifeCycleDefinition result = (ValueSettingsLifeCycleDefinition)base.Clone();
      result.Value = Value;
      return result;
    }

    protected override ValueSettingsBase CreateNewInstance() {
      return new ValueSettingsLifeCycleDefinition();
    }

  }
}
