namespace LibraryMigrator.Contracts {

  /// <summary>
  /// ctaUnknown is the zero default and shows as the type name.
  /// </summary>
  public enum ComponentTemplateAction {
    ctaUnknown,
    ctaNoTemplate,
    ctaCreateNew,
    ctaUseFromLibrary,
    ctaUseExisting,
    // Another version's action: the template of each component's type, found by the library's pattern.
    UseLibraryApplyPattern,
  }
}
