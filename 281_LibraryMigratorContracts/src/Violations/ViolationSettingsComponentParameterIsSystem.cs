/*
 * Violation settings for ComponentParameterIsSystem, with a fixed description and Warning as the
 * default level. Clone, through CreateNewInstance, yields another instance of this class with
 * Level carried over.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public class ViolationSettingsComponentParameterIsSystem : ViolationSettingsBase {
    protected override ViolationSettingsBase CreateNewInstance() {
      return new ViolationSettingsComponentParameterIsSystem();
    }

    public override ViolationKind Kind { get { return ViolationKind.ComponentParameterIsSystem; } }

    public override String Description { get { return "Parameter name is duplicated with system parameter"; } }

    public override ViolationLevel DefaultLevel { get { return ViolationLevel.Warning; } }
  }
}
