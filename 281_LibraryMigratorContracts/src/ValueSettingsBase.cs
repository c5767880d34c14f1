/*
 * Base for settings values that carry their origin and editability. Subclasses supply a fresh
 * instance through CreateNewInstance, and Clone copies Source and IsReadOnly onto it.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts {

  public abstract class ValueSettingsBase : ICloneable {
    #region Methods

    protected abstract ValueSettingsBase CreateNewInstance();

    #endregion Methods

    #region Properties

    public DataSource Source { get; set; }
    public bool IsReadOnly { get; set; }
    public bool IsModifiedByUser { get; set; }

    #endregion Properties

    #region Constructor

    public ValueSettingsBase() {
      Source = DataSource.dsUser;
      IsReadOnly = false;
      IsModifiedByUser = false;
    }

    #endregion Constructor

    #region ICloneable

    /// <summary>
    /// IsModifiedByUser is not copied, so a clone starts with false from the constructor.
    /// </summary>
    public virtual object Clone() {
      ValueSettingsBase result = CreateNewInstance();
      result.Source = Source;
      result.IsReadOnly = IsReadOnly;
      return result;
    }

    #endregion ICloneable

  }
}
