/*
 * Base for checks that confirm that chosen interface signals have a pull-up resistor. For each
 * implemented signal accepted by the caller's predicate, it examines the part that owns each
 * implementation pin. A part with two pins whose designator prefix is "R" counts as a resistor. If
 * that resistor's other pin sits on a power or ground signal, the signal passes. Failing signals
 * are collected, each with a connection link at the same index, and both outputs stay null when
 * nothing fails.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.ModelUtils;
using Melnotro.Sch.Validation.CheckEngine;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.ElectronicsSystemDesign.Base;

public abstract class InterfaceImplementationWithoutPullUpResistorsCheck : ProjectViolationCheck
{
    protected InterfaceImplementationWithoutPullUpResistorsCheck(TErrorKind[] errorKinds)
        : base(errorKinds)
    {
    }

    protected bool HasInterfaceAnyErroneousSignals(
        ElectronicsSystemDesignInterfaceInfo intf,
        Func<string, bool> doesInterfaceSignalRequiresPullUpResistor,
        out IReadOnlyList<ElectronicsSystemDesignSignalInfo> erroneousSignals,
        out IReadOnlyList<ConnectionLink> erroneousImplementationsConnLinks)
    {
        List<ElectronicsSystemDesignSignalInfo>? erroneousSignalsTemp = null;
        List<ConnectionLink>? erroneousImplementationsConnLinksTemp = null;

        void AddErroneousSignal(ElectronicsSystemDesignSignalInfo erroneousSignal)
        {
            erroneousSignalsTemp ??= [];
            erroneousImplementationsConnLinksTemp ??= [];

            erroneousSignalsTemp.Add(erroneousSignal);
            erroneousImplementationsConnLinksTemp.Add(
                UDMUtils.GetConnectionLink(erroneousSignal.Implementation!.FullNameInfo.SourceObject, Schematics, erroneousSignal.Implementation.Objects));
        }

        foreach (ElectronicsSystemDesignSignalInfo signal in intf.Signals)
        {
            // Signals the predicate rejects, and signals with no implementation, are never
            // reported by this method.
            if (!doesInterfaceSignalRequiresPullUpResistor(signal.Name)
                    || signal.Implementation is null)
            {
                continue;
            }

            // One qualifying resistor on any pin is enough; later pins can set the flag but never
            // clear it.
            bool hasPullUpResistor = false;

            foreach (PinInfo signalImplementationPin in signal.Implementation.Pins)
            {
                IPartInfo signalImplementationPinOwnerPart = signalImplementationPin.Part.GetOwnerPart();
                if (IsResistor(signalImplementationPinOwnerPart))
                {
                    // This is the signal on the interface's own pin; comparing it with the signal
                    // on the part's first pin shows which end of the resistor touches the
                    // interface signal.
                    Layer3Id signalImplementationPinOwnerPartPin1SignalId = signalImplementationPin.GlobalSignal.Id;
                    Layer3Id? signalImplementationPinOwnerPartPin2SignalId = signalImplementationPinOwnerPart.GetPins().First().GlobalSignal?.Id;

                    // If the first pin is on the interface signal, the last pin is the other end;
                    // otherwise the first pin is. For pins (1: SDA, 2: VCC), pin 1 matches SDA, so
                    // pin 2 (VCC) is tested.
                    GlobalSignalInfo? pullUpPin = (signalImplementationPinOwnerPartPin1SignalId == signalImplementationPinOwnerPartPin2SignalId)
                        ? signalImplementationPinOwnerPart.GetPins().Last().GlobalSignal
                        : signalImplementationPinOwnerPart.GetPins().First().GlobalSignal;

                    // A far pin with no global signal counts as no pull-up; a ground signal passes
                    // just as a power signal does.
                    if (pullUpPin?.IsPowerOrGroundSignal() ?? false)
                    {
                        hasPullUpResistor = true;
                    }
                }
            }

            if (!hasPullUpResistor)
            {
                AddErroneousSignal(signal);
            }
        }

        erroneousSignals = erroneousSignalsTemp;
        erroneousImplementationsConnLinks = erroneousImplementationsConnLinksTemp;

        return erroneousSignals is not null;
    }

    private const string ResistorsDesignatorPrefix = "R";

    /// <summary>
    /// A part counts as a resistor only if it has exactly two pins and its physical designator
    /// prefix equals "R", ignoring case.
    /// </summary>
    private static bool IsResistor(IPartInfo part)
    {
        // Requiring exactly two pins is what lets the First/Last choice above always pick the
        // opposite end of the resistor.
        if (part.GetPins().Count != 2)
        {
            return false;
        }

        return ConnectionUtils.GetDesignatorPrefix(part.FullDesignatorInfo.ComponentPhysicalDesignator).EqualsIgnoreCase(ResistorsDesignatorPrefix);
    }
}
