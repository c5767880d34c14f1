/*
 * Violation settings for ComponentIsDuplicatedByParameter, with a fixed description and Warning as
 * the default level. Clone, through CreateNewInstance, yields another instance of this class with
 * Level carried over.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public class ViolationSettingsComponentIsDuplicatedByParameter : ViolationSettingsBase {
    protected override ViolationSettingsBase CreateNewInstance() {
      return new ViolationSettingsComponentIsDuplicatedByParameter();
    }

    public override ViolationKind Kind { get { return ViolationKind.ComponentIsDuplicatedByParameter; } }

    public override String Description { get { return "Component is duplicated by parameter"; } }

    public override ViolationLevel DefaultLevel { get { return ViolationLevel.Warning; } }
  }
}
