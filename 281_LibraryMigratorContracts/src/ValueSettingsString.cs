/*
 * String settings value whose Value is set only by the constructor or by Clone; equality and
 * hashing use Value alone.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts {
  public class ValueSettingsString : ValueSettingsBase {
    #region Properties

    public String Value { get; private set; }

    #endregion Properties

    #region Constructor

    public ValueSettingsString(string value) {
      Value = value;
    }

    #endregion Constructor

    #region ICloneable

    public override object Clone() {
      // base.Clone already builds the copy with this Value through CreateNewInstance and copies
      // Source and IsReadOnly.
      ValueSettingsString result = (ValueSettingsString)base.Clone();
      result.Value = Value;
      return result;
    }

    protected override ValueSettingsBase CreateNewInstance() {
      return new ValueSettingsString(Value);
    }

    #endregion ICloneable

    #region object

    public override bool Equals(object obj) {
      ValueSettingsString value = obj as ValueSettingsString;
      if (value == null)
        return false;

      return String.Equals(Value, value.Value);
    }

    public override int GetHashCode() {
      // A null Value hashes to 0, in line with Equals, which treats two nulls as equal and
      // compares case-sensitively.
      if (Value == null)
        return 0;

      return Value.GetHashCode();
    }

    #endregion object

  }
}
