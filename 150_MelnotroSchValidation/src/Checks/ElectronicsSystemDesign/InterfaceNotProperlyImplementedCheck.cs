/*
 * Checks every interface, whatever its name, for signals that are unimplemented or implemented
 * outside the schematics of a related functional block. Any such signals are listed in a single
 * violation. Both tests run in one pass: unimplemented signals go into the signal list only, while
 * misplaced ones also add a connection link. So the link list can be shorter than the signal list,
 * and it can be null even when a violation is raised.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.ElectronicsSystemDesign;

public class InterfaceNotProperlyImplementedCheck : ProjectViolationCheck
{
    public InterfaceNotProperlyImplementedCheck()
        : base(new[] { TErrorKind.eInterfaceNotProperlyImplemented })
    {
    }

    public override void Visit(ElectronicsSystemDesignInterfaceInfo intf)
    {
        List<ElectronicsSystemDesignSignalInfo>? erroneousSignals = null;
        List<ConnectionLink>? incorrectImplementationsConnLinks = null;

        void AddErroneousSignal(
            ElectronicsSystemDesignSignalInfo erroneousSignal,
            bool isIncorrect)
        {
            // Every erroneous signal is listed; only incorrect ones also get a link.
            erroneousSignals ??= [];
            erroneousSignals.Add(erroneousSignal);

            if (isIncorrect)
            {
                incorrectImplementationsConnLinks ??= [];

                // Implementation is never null here, because isIncorrect is true only for signals
                // that passed the null test below.
                var proc = erroneousSignal.Implementation;
                incorrectImplementationsConnLinks.Add(
                    UDMUtils.GetConnectionLink(proc.FullNameInfo.SourceObject, Schematics, proc.Objects));
            }
        }

        foreach (ElectronicsSystemDesignSignalInfo signal in intf.Signals)
        {
            if (signal.Implementation is null)
            {
                // An unimplemented signal has no connection to link, so it adds to the signal list
                // only.
                AddErroneousSignal(signal, isIncorrect: false);
                continue;
            }

            foreach (var function in intf.RelatedFunctions)
            {
                // Functions without implementing schematics set no rule; if all related functions
                // are like this, an implemented signal can never fail.
                if (function.ImplementingSchematicsFilePaths.IsEmpty())
                {
                    continue;
                }

                bool foundMatch = false;

                foreach (string implementingSchematicFilePath in function.ImplementingSchematicsFilePaths)
                {
                    if (signal.Implementation.SchematicsFilePaths.Any(schematicFilePath =>
                            schematicFilePath.EqualsIgnoreCase(implementingSchematicFilePath)))
                    {
                        foundMatch = true;
                        break;
                    }
                }

                if (!foundMatch)
                {
                    AddErroneousSignal(signal, isIncorrect: true);
                    // The break stops after the first failing function, so each signal is added at
                    // most once.
                    break;
                }
            }
        }

        if (erroneousSignals is not null)
        {
            // incorrectImplementationsConnLinks stays null when every erroneous signal is an
            // unimplemented one.
            AddViolation(new InterfaceNotProperlyImplemented(
               TErrorKind.eInterfaceNotProperlyImplemented,
               intf,
               erroneousSignals,
               incorrectImplementationsConnLinks));
        }
    }
}
