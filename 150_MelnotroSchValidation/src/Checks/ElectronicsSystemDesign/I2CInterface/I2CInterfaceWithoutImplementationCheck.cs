/*
 * Raises one violation for each I2C interface (name matched ignoring case) that has at least one
 * signal without an implementation, listing those signals. Interfaces with any other name are
 * ignored.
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

public sealed class I2CInterfaceWithoutImplementationCheck : InterfaceWithoutImplementationCheck
{
    public I2CInterfaceWithoutImplementationCheck()
        : base(new[] { TErrorKind.eI2CInterfaceWithoutImplementation })
    {
    }

    public override void Visit(ElectronicsSystemDesignInterfaceInfo intf)
    {
        if (!intf.InterfaceDefinition.InterfaceName.EqualsIgnoreCase("I2C"))
        {
            return;
        }

        // When this returns false the out list is null, so the violation is only built with a real
        // list.
        if (HasInterfaceAnyUnimplementedSignals(intf, out var unimplementedSignals))
        {
            AddViolation(new I2CInterfaceWithoutImplementation(intf, unimplementedSignals));
        }
    }
}
