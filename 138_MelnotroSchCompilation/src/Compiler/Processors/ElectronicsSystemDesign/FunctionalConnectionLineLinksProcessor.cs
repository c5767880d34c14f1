/*
 * Turns each functional connection line link of the design document into an interface with
 * signals. Each signal is bound to an implementing signal found by interface and signal name in
 * the implementation compilation, and the interfaces and signals are added to the design's
 * compiled data. Links are sorted and handed to the signals creator for pre-processing before any
 * interface is created.
 */
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.Signals.ElectronicsSystemDesign;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.Compilation.Compiler.Processors.ElectronicsSystemDesign;

public class FunctionalConnectionLineLinksProcessor
{
    private readonly ElectronicsSystemDesignSignalsCreator signalsCreator;
    private readonly ElectronicsSystemDesignCompiledData compiledData;

    public FunctionalConnectionLineLinksProcessor(
        ElectronicsSystemDesignSignalsCreator signalsCreator,
        ElectronicsSystemDesignCompiledData compiledData
    )
    {
        this.signalsCreator = signalsCreator;
        this.compiledData = compiledData;
    }

    public void Process(CompiledData implCompiledData)
    {
        // Links are ordered by their smallest connection id so that processing order is fixed by
        // ids rather than by document enumeration. ToList materializes the list because it is used
        // twice: once for pre-processing and once by the loop.
        var functionalConnectionLineLinks = compiledData.EsdDocument.GetConnectionLinksByType(ConnectionType.eFunctionalConnectionLine)
            .OrderBy(funcConnectionLineLink =>
                funcConnectionLineLink
                    .GetConnectionsIds()
                    .MinBy(funcConnectionLineId => funcConnectionLineId)
            )
            .ToList();

        // Receives the whole ordered list before the first CreateInterface call.
        signalsCreator.PreProcessFunctionalConnectionLineLinks(functionalConnectionLineLinks);

        foreach (ConnectionLink functionalConnectionLineLink in functionalConnectionLineLinks)
        {
            ProcessFunctionalConnectionLineLink(functionalConnectionLineLink, implCompiledData);
        }
    }

    private void ProcessFunctionalConnectionLineLink(
        ConnectionLink functionalConnectionLineLink,
        CompiledData implCompiledData
    )
    {
        ElectronicsSystemDesignInterfaceInfo esdInterfaceInfo =
            signalsCreator.CreateInterface(functionalConnectionLineLink);

        // A null interface means the link is skipped entirely: neither an interface nor any signal
        // is added for it.
        if (esdInterfaceInfo is null)
        {
            return;
        }

        compiledData.AddInterface(esdInterfaceInfo);

        foreach (ElectronicsSystemDesignSignalInfo esdSignalInfo in esdInterfaceInfo.Signals)
        {
            // Among several implementations, the one whose full name is smallest under
            // AlphaNumericComparatorFast wins. With none, the signal is still added but without an
            // implementation.
            IElectronicsSystemDesignSignalImplementation signalImpl = implCompiledData
                .GetImplementationsByEsdInterfaceAndSignalNames(esdInterfaceInfo.Name, esdSignalInfo.Name)
                .MinBy(impl => impl.FullNameInfo.FullName, AlphaNumericComparatorFast.Instance);

            if (signalImpl is not null)
            {
                esdSignalInfo.Implementation = signalImpl;
            }

            compiledData.AddSignal(esdSignalInfo);
        }
    }
}
