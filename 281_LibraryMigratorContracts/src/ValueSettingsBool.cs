/*
 * Boolean settings value that cannot change after construction, compared and hashed by Value
 * alone, so Source and the flags play no part in equality.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts {
  public class ValueSettingsBool : ValueSettingsBase {
    #region Properties

    public bool Value { get; }

    #endregion Properties

    #region Constructor

    public ValueSettingsBool(bool value) {
      Value = value;
    }

    #endregion Constructor

    #region ICloneable

    public override object Clone() {
      return new ValueSettingsBool(Value);
    }

    protected override ValueSettingsBase CreateNewInstance() {
      return new ValueSettingsBool(Value);
    }

    #endregion ICloneable

    #region object

    /// <summary>
    /// Null or any other type gives false; two values with a different Source still compare equal.
    /// </summary>
    public override bool Equals(object obj) {
      ValueSettingsBool value = obj as ValueSettingsBool;
      if (value == null)
        return false;

      return Value.Equals(value.Value);
    }

    public override int GetHashCode() {
      return Value.GetHashCode();
    }

    #endregion object

  }
}
