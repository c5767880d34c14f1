/*
 * Violation settings for LibraryPartChoiceMappingIsInvalid, with a fixed description and Warning
 * as the default level. Clone, through CreateNewInstance, yields another instance of this class
 * with Level carried over.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public class ViolationSettingsLibraryPartChoiceMappingIsInvalid : ViolationSettingsBase {
    protected override ViolationSettingsBase CreateNewInstance() {
      return new ViolationSettingsLibraryPartChoiceMappingIsInvalid();
    }

    public override ViolationKind Kind { get { return ViolationKind.LibraryPartChoiceMappingIsInvalid; } }

    public override String Description { get { return "Invalid Part Choice mapping"; } }

    public override ViolationLevel DefaultLevel { get { return ViolationLevel.Warning; } }
  }
}
