namespace LibraryMigrator.Contracts {

  /// <summary>
  /// Component libraries versus model libraries.
  /// </summary>
  public enum TLibraryKind {
    eComponent,
    eModel
  }
}
