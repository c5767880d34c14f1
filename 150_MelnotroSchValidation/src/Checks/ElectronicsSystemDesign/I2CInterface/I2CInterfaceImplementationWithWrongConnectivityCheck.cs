/*
 * Applies the base class's wrong-connectivity test only to interfaces named I2C, matched ignoring
 * case. It raises at most one violation per interface, listing the erroneous signals together with
 * their connection links.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Validation.Checks.ElectronicsSystemDesign.Base;
using Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.I2CInterface;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.ElectronicsSystemDesign.I2CInterface;

public sealed class I2CInterfaceImplementationWithWrongConnectivityCheck : InterfaceImplementationWithWrongConnectivityCheck
{
    public I2CInterfaceImplementationWithWrongConnectivityCheck()
        : base(new[] { TErrorKind.eI2CInterfaceImplementationWithWrongConnectivity })
    {
    }

    public override void Visit(ElectronicsSystemDesignInterfaceInfo intf)
    {
        // Any other interface name, such as "SPI", is skipped without any test.
        if (!intf.InterfaceDefinition.InterfaceName.EqualsIgnoreCase("I2C"))
        {
            return;
        }

        // The out lists are non-null only when the call returns true, which is the only case in
        // which they are passed on.
        if (HasInterfaceAnyErroneousSignals(intf, out var erroneousSignals, out var erroneousImplementationsConnLinks))
        {
            AddViolation(new I2CInterfaceImplementationWithWrongConnectivity(intf, erroneousSignals, erroneousImplementationsConnLinks));
        }
    }
}
