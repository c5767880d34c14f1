/*
 * Violation settings for ComponentIsDuplicatedByPartChoice, with a fixed description and Warning
 * as the default level. Clone, through CreateNewInstance, yields another instance of this class
 * with Level carried over.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public class ViolationSettingsComponentIsDuplicatedByPartChoice : ViolationSettingsBase {
    protected override ViolationSettingsBase CreateNewInstance() {
      return new ViolationSettingsComponentIsDuplicatedByPartChoice();
    }

    public override ViolationKind Kind { get { return ViolationKind.ComponentIsDuplicatedByPartChoice; } }

    public override String Description { get { return "Component is duplicated by Part Choices"; } }

    public override ViolationLevel DefaultLevel { get { return ViolationLevel.Warning; } }
  }
}
