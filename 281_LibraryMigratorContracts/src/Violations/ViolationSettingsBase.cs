/*
 * Base for per-rule violation settings. Each subclass fixes a kind, a description and a default
 * level, while Level is the adjustable severity that Clone carries to the new instance.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public abstract class ViolationSettingsBase : ICloneable {
    #region Methods

    protected abstract ViolationSettingsBase CreateNewInstance();

    #endregion Methods

    #region Properties

    public abstract ViolationKind Kind { get; }
    public abstract String Description { get; }
    public abstract ViolationLevel DefaultLevel { get; }
    public ViolationLevel Level { get; set; }

    #endregion Properties

    #region Constructor

    public ViolationSettingsBase() {
      // The virtual DefaultLevel resolves to the subclass override even here, before any subclass
      // constructor body runs.
      Level = DefaultLevel;
    }

    #endregion Constructor

    #region ICloneable

    public object Clone() {
      ViolationSettingsBase result = CreateNewInstance();
      result.Level = Level;
      return result;
    }

    #endregion ICloneable
  }
}
