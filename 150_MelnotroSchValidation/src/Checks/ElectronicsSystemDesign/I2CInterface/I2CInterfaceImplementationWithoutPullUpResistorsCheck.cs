/*
 * Checks I2C interfaces, matched by name ignoring case, for pull-up resistors on their SDA and SCL
 * signals. It does this by giving the base class a predicate that accepts only those two names. If
 * every accepted signal has a pull-up, nothing is reported; otherwise one violation lists the
 * failing signals and their connection links.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.ModelUtils;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.Validation.Checks.ElectronicsSystemDesign.Base;
using Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.I2CInterface;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.ElectronicsSystemDesign.I2CInterface;

public sealed class I2CInterfaceImplementationWithoutPullUpResistorsCheck : InterfaceImplementationWithoutPullUpResistorsCheck
{
    public I2CInterfaceImplementationWithoutPullUpResistorsCheck()
        : base(new[] { TErrorKind.eI2CInterfaceImplementationWithoutPullUpResistors })
    {
    }

    public override void Visit(ElectronicsSystemDesignInterfaceInfo intf)
    {
        if (!intf.InterfaceDefinition.InterfaceName.EqualsIgnoreCase("I2C"))
        {
            return;
        }

        if (HasInterfaceAnyErroneousSignals(
                intf,
                DoesInterfaceSignalRequiresPullUpResistor,
                out var erroneousSignals,
                out var erroneousImplementationsConnLinks))
        {
            AddViolation(new I2CInterfaceImplementationWithoutPullUpResistors(
                intf,
                erroneousSignals,
                erroneousImplementationsConnLinks));
        }
    }

    /// <summary>
    /// The set's comparer ignores case, so a signal named "sda" also needs a pull-up; any other I2C
    /// signal is not tested.
    /// </summary>
    private static bool DoesInterfaceSignalRequiresPullUpResistor(string signalName)
    {
        return I2CInterfaceSignalsRequiringPullUpResistorNames.Contains(signalName);
    }

    /// <summary>
    /// A static set shared by all instances; it is only ever read.
    /// </summary>
    private static readonly HashSet<string> I2CInterfaceSignalsRequiringPullUpResistorNames =
        new(StringComparer.OrdinalIgnoreCase)
        {
            "SDA",
            "SCL"
        };
}
