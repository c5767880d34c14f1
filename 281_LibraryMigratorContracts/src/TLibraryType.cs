namespace LibraryMigrator.Contracts {

  /// <summary>
  /// Whether a library's settings are for a library held in itself or in an external source;
  /// LibrarySettings gives an external library that is not integrated no component settings and
  /// no datasheet naming. (Its configuration's Type names the host's RT_IntegratedLibrary type.)
  /// </summary>
  public enum TLibraryType {
    ntInternal,
    ntExternal
  }
}
