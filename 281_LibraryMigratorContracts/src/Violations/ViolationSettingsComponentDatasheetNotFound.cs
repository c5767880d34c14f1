/*
 * Violation settings for ComponentDatasheetNotFound, with a fixed description and Warning as the
 * default level. Clone, through CreateNewInstance, yields another instance of this class with
 * Level carried over.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public class ViolationSettingsComponentDatasheetNotFound : ViolationSettingsBase {
    protected override ViolationSettingsBase CreateNewInstance() {
      return new ViolationSettingsComponentDatasheetNotFound();
    }

    public override ViolationKind Kind { get { return ViolationKind.ComponentDatasheetNotFound; } }

    public override String Description { get { return "Datasheet is not found"; } }

    public override ViolationLevel DefaultLevel { get { return ViolationLevel.Warning; } }
  }
}
