/*
 * Violation settings for ComponentTypeIsUndefined, with a fixed description and Warning as the
 * default level. Clone, through CreateNewInstance, yields another instance of this class with
 * Level carried over.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts.Violations {

  public class ViolationSettingsComponentTypeIsUndefined : ViolationSettingsBase {
    protected override ViolationSettingsBase CreateNewInstance() {
      return new ViolationSettingsComponentTypeIsUndefined();
    }

    public override ViolationKind Kind { get { return ViolationKind.ComponentTypeIsUndefined; } }

    public override String Description { get { return "Component type is undefined"; } }

    public override ViolationLevel DefaultLevel { get { return ViolationLevel.Warning; } }
  }
}
