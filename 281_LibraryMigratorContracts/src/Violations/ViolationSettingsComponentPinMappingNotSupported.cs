/*
 * Violation settings for ComponentPinMappingNotSupported, with a fixed description and Warning as
 * the default level. Clone, through CreateNewInstance, yields another instance of this class with
 * Level carried over.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public class ViolationSettingsComponentPinMappingNotSupported : ViolationSettingsBase {
    protected override ViolationSettingsBase CreateNewInstance() {
      return new ViolationSettingsComponentPinMappingNotSupported();
    }

    public override ViolationKind Kind { get { return ViolationKind.ComponentPinMappingNotSupported; } }

    public override String Description { get { return "Import for Pin mapping is not supported"; } }

    public override ViolationLevel DefaultLevel { get { return ViolationLevel.Warning; } }
  }
}
