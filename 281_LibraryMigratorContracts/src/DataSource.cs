/*
 * Origin of a settings value; ValueSettingsBase defaults to dsUser.
 */
namespace LibraryMigrator.Contracts {

  public enum DataSource {
    dsUser,
    dsSystem,
    dsLibrary,
    dsTemplate,
    dsFolder,
    dsFolderTemplate
  }
}
