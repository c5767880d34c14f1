/*
 * Immutable description of how a component template is chosen: an action plus an optional library,
 * template name, item GUID and revision GUID, each defaulting to an empty string. It does not
 * derive from ValueSettingsBase, so it has no Source or read-only flag. Equality and hashing use
 * all five fields, and DisplayValue builds the text shown for each action.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts {
  public class ValueSettingsComponentTemplate : ICloneable {
    #region Properties

    public ComponentTemplateAction Action { get; }
    public string LibraryName { get; }
    public string Name { get; }
    public string ItemGuid { get; }
    public string RevisionGuid { get; }
    public string DisplayValue { get { return GetDisplayValue(); } }
    #endregion Properties

    #region Constructor

    public ValueSettingsComponentTemplate(ComponentTemplateAction action, string libraryName = "", string name = "", string itemGuid = "", string revisionGuid = "")
        : base() {
      Action = action;
      LibraryName = libraryName;
      Name = name;
      ItemGuid = itemGuid;
      RevisionGuid = revisionGuid;
    }

    #endregion Constructor

    #region ICloneable

    public object Clone() {
      return new ValueSettingsComponentTemplate(Action, LibraryName, Name, ItemGuid, RevisionGuid);
    }

    #endregion ICloneable

    #region object

    public override Boolean Equals(object obj) {
      ValueSettingsComponentTemplate item = obj as ValueSettingsComponentTemplate;
      if (item == null)
        return false;

      // String fields compare with ==, so case matters: "Lib" and "lib" differ.
      return (item.Action == Action) && (item.LibraryName == LibraryName) && (item.Name == Name)
          && (item.ItemGuid == ItemGuid) && (item.RevisionGuid == RevisionGuid);
    }

    public override Int32 GetHashCode() {
      // The tuple hash covers the same five fields as Equals, so equal instances hash alike.
      return new Tuple<ComponentTemplateAction, String, String, String, String>(Action, LibraryName, Name, ItemGuid, RevisionGuid).GetHashCode();
    }

    #endregion object

    #region Private methods

    private string GetDisplayValue()
    {
      // ctaUseFromLibrary with LibraryName "Parts" shows "Same as Parts"; ctaUnknown and
      // UseLibraryApplyPattern fall to ToString, which this class does not override.
      switch(Action)
      {
        case ComponentTemplateAction.ctaNoTemplate:
          return "[No template]";
        case ComponentTemplateAction.ctaCreateNew:
          return "[Create new]";
        case ComponentTemplateAction.ctaUseFromLibrary:
          return "Same as " + LibraryName;
        case ComponentTemplateAction.ctaUseExisting:
          return Name;
        default:
          return ToString();
      }
    }
    #endregion
  }
}
