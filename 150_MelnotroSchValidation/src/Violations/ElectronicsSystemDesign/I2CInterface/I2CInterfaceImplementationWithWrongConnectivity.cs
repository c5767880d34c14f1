/*
 * Binds the generic wrong-connectivity violation to the I2C error kind. The interface, the
 * erroneous signals and the faulty implementation links pass straight through to the base class,
 * which builds the message, the path and the affected objects.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.Base;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.I2CInterface
{
  public sealed class I2CInterfaceImplementationWithWrongConnectivity : InterfaceImplementationWithWrongConnectivity
  {
    public I2CInterfaceImplementationWithWrongConnectivity(
      ElectronicsSystemDesignInterfaceInfo intf,
      IReadOnlyList<ElectronicsSystemDesignSignalInfo> erroneousSignals,
      IReadOnlyList<ConnectionLink> erroneousImplementationsConnLinks)
      : base(TErrorKind.ERRR_I2C_INTERFACE_IMPLEMENTATION_WITH_WRONG_CONNECTIVITY, intf, erroneousSignals, erroneousImplementationsConnLinks)
    {
    }
  }
}
