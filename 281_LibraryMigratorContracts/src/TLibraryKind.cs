namespace LibraryMigrator.Contracts {

  /// <summary>
  /// Component libraries versus model libraries.
  /// </summary>
  public enum TLibraryKind {
    eComponent,
    eModel,
    // The kinds a library's settings are read as (LibrarySettings, the engine's helpers).
    IntegratedLibrary,
    SchematicLibrary
  }
}
