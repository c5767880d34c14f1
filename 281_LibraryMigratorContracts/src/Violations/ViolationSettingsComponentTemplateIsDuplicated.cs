/*
 * Violation settings for ComponentTemplateIsDuplicated, with a fixed description and Warning as
 * the default level. Clone, through CreateNewInstance, yields another instance of this class with
 * Level carried over.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public class ViolationSettingsComponentTemplateIsDuplicated : ViolationSettingsBase {
    protected override ViolationSettingsBase CreateNewInstance() {
      return new ViolationSettingsComponentTemplateIsDuplicated();
    }

    public override ViolationKind Kind { get { return ViolationKind.ComponentTemplateIsDuplicated; } }

    public override String Description { get { return "Component template is duplicated"; } }

    public override ViolationLevel DefaultLevel { get { return ViolationLevel.Warning; } }
  }
}
