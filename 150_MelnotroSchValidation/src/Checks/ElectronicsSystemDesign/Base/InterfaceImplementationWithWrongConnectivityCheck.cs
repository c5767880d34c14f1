/*
 * Base for interface checks that look for implemented signals placed outside the schematics of the
 * interface's related functional blocks. HasInterfaceAnyErroneousSignals marks a signal as
 * erroneous when there is a related function with implementing schematics whose paths do not
 * appear among the signal implementation's schematic paths. Paths are compared ignoring case.
 * Unimplemented signals and functions without implementing schematics are skipped. Each erroneous
 * signal gets a connection link stored at the same index in the second output list.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Validation.CheckEngine;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.ElectronicsSystemDesign.Base;

public abstract class InterfaceImplementationWithWrongConnectivityCheck : ProjectViolationCheck
{
    protected InterfaceImplementationWithWrongConnectivityCheck(TErrorKind[] errorKinds)
        : base(errorKinds)
    {
    }

    protected bool HasInterfaceAnyErroneousSignals(
        ElectronicsSystemDesignInterfaceInfo intf,
        out IReadOnlyList<ElectronicsSystemDesignSignalInfo> erroneousSignals,
        out IReadOnlyList<ConnectionLink> erroneousImplementationsConnLinks)
    {
        // Both lists stay null until the first error, so the out values are null whenever the
        // method returns false.
        List<ElectronicsSystemDesignSignalInfo>? erroneousSignalsTemp = null;
        List<ConnectionLink>? erroneousImplementationsConnLinksTemp = null;

        void AddErroneousSignal(ElectronicsSystemDesignSignalInfo erroneousSignal)
        {
            erroneousSignalsTemp ??= [];
            erroneousImplementationsConnLinksTemp ??= [];

            erroneousSignalsTemp.Add(erroneousSignal);
            // Signals and links are added in pairs, so index i of the link list always belongs to
            // index i of the signal list.
            erroneousImplementationsConnLinksTemp.Add(
                UDMUtils.GetConnectionLink(erroneousSignal.Implementation!.FullNameInfo.SourceObject, Schematics, erroneousSignal.Implementation.Objects));
        }

        foreach (ElectronicsSystemDesignSignalInfo signal in intf.Signals)
        {
            if (signal.Implementation is null)
            {
                continue;
            }

            // For a signal implemented on a.SchDoc and b.SchDoc, a function implemented on
            // b.SchDoc matches; a function implemented only on c.SchDoc does not, so the signal is
            // erroneous.
            foreach (var function in intf.RelatedFunctions)
            {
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
                    AddErroneousSignal(signal);
                    // One function without a match is enough, and the break keeps the same signal
                    // from being added twice.
                    break;
                }
            }
        }

        erroneousSignals = erroneousSignalsTemp;
        erroneousImplementationsConnLinks = erroneousImplementationsConnLinksTemp;

        return erroneousSignals is not null;
    }
}
