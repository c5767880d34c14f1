/*
 * Settings value wrapping a RevisionNamingScheme. Clone lets the base copy Source and IsReadOnly
 * onto a fresh instance, then assigns Value.
 */
#region using


#endregion

namespace LibraryMigrator.Contracts {
  public class ValueSettingsRevisionNamingScheme : ValueSettingsBase {
    public RevisionNamingScheme Value { get; set; }

    public override object Clone() {
      ValueSettingsRevisionNamingScheme result = (ValueSettingsRevisionNamingScheme)base.Clone();
      result.Value = Value;
      return result;
    }

    protected override ValueSettingsBase CreateNewInstance() {
      return new ValueSettingsRevisionNamingScheme();
    }

  }
}
