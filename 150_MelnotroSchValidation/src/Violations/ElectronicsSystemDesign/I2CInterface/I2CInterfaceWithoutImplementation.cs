/*
 * Binds the generic unimplemented-interface violation to the I2C error kind, passing the interface
 * and its unimplemented signals unchanged to the base class.
 */
using System.Collections.Generic;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.Base;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.I2CInterface
{
  public sealed class I2CInterfaceWithoutImplementation : InterfaceWithoutImplementation
  {
    public I2CInterfaceWithoutImplementation(
      ElectronicsSystemDesignInterfaceInfo intf,
      IReadOnlyList<ElectronicsSystemDesignSignalInfo> unimplementedSignals)
      : base(TErrorKind.ERRR_I2C_INTERFACE_WITHOUT_IMPLEMENTATION, intf, unimplementedSignals)
    {
    }
  }
}
