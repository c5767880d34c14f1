/*
 * Violation settings for ComponentSimulationParametersSkipped, with a fixed description and
 * Warning as the default level. Clone, through CreateNewInstance, yields another instance of this
 * class with Level carried over.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public class ViolationSettingsComponentSimulationParametersSkipped : ViolationSettingsBase {
    protected override ViolationSettingsBase CreateNewInstance() {
      return new ViolationSettingsComponentSimulationParametersSkipped();
    }

    public override ViolationKind Kind { get { return ViolationKind.ComponentSimulationParametersSkipped; } }

    public override String Description { get { return "Simulation parameters are skipped"; } }

    public override ViolationLevel DefaultLevel { get { return ViolationLevel.Warning; } }
  }
}
