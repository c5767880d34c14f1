/*
 * Marks settings as default or custom; skDefault is the zero value.
 */
#region using


#endregion

namespace LibraryMigrator.Contracts {
  public enum SettingsKind {
    skDefault,
    skCustom
  }
}
