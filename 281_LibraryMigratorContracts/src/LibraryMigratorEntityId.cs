/*
 * Byte-backed ids: EmptyConfiguration is 0 and LibraryConfiguration is 1.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts {

  public enum LibraryMigratorEntityId : Byte {
    EmptyConfiguration,
    LibraryConfiguration
  }
}
