/*
 * Binds the generic missing-pull-up violation to the I2C error kind. The interface, the erroneous
 * signals and the implementation links pass unchanged to the base class, which builds the message,
 * the schematic path and the affected objects from them.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.Base;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.I2CInterface
{
  public sealed class I2CInterfaceImplementationWithoutPullUpResistors : InterfaceImplementationWithoutPullUpResistors
  {
    public I2CInterfaceImplementationWithoutPullUpResistors(
      ElectronicsSystemDesignInterfaceInfo intf,
      IReadOnlyList<ElectronicsSystemDesignSignalInfo> erroneousSignals,
      IReadOnlyList<ConnectionLink> erroneousImplementationsConnLinks)
      : base(TErrorKind.ERRR_I2C_INTERFACE_IMPLEMENTATION_WITHOUT_PULL_UP_RESISTORS, intf, erroneousSignals, erroneousImplementationsConnLinks)
    {
    }
  }
}
