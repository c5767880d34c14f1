/*
 * Violation settings for ComponentParameterValueIsInvalid, with a fixed description and Error, not
 * Warning, as the default level. Clone yields another instance of this class with Level carried
 * over.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public class ViolationSettingsComponentParameterValueIsInvalid : ViolationSettingsBase {
    protected override ViolationSettingsBase CreateNewInstance() {
      return new ViolationSettingsComponentParameterValueIsInvalid();
    }

    public override ViolationKind Kind { get { return ViolationKind.ComponentParameterValueIsInvalid; } }

    public override String Description { get { return "Invalid parameter value"; } }

    public override ViolationLevel DefaultLevel { get { return ViolationLevel.Error; } }
  }
}
