/*
 * Builds interface adapters for an electronics-system-design document from interface info records
 * and hands them to the owning document adapter. For each interface, it resolves the related
 * function adapters from the supplied id map, creates one net adapter per signal, and turns the
 * source connection link's segments into line adapters. The sequences are lazy iterators, so
 * nothing is created until the document adapter enumerates them. Each function adapter then sorts
 * its interface adapters, which must follow the hand-off.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;

namespace Melnotro.Sch.Compilation.Adapters.Collectors.ElectronicsSystemDesign;

public class ElectronicsSystemDesignInterfaceAdaptersCollector(ElectronicsSystemDesignDocumentAdapter ownerDocumentAdapter)
{
    public void Collect(IEnumerable<ElectronicsSystemDesignInterfaceInfo> interfaceInfos,
        IReadOnlyDictionary<Layer3Id, ElectronicsSystemDesignFunctionAdapter> functionInfoIdToFunctionAdapter)
    {
        // The sequence passed here is deferred, so adapter creation happens inside
        // SetInterfaceAdapters while it enumerates.
        ownerDocumentAdapter.SetInterfaceAdapters(CreateInterfaceAdapters(interfaceInfos, functionInfoIdToFunctionAdapter));

        // Runs only after SetInterfaceAdapters returns, so every function adapter in the map is
        // sorted once, including those no interface referenced.
        functionInfoIdToFunctionAdapter.Values.ForEach(functionAdapter => functionAdapter.SortInterfaceAdapters());
    }

    private IEnumerable<ElectronicsSystemDesignInterfaceAdapter> CreateInterfaceAdapters(
        IEnumerable<ElectronicsSystemDesignInterfaceInfo> interfaceInfos,
        IReadOnlyDictionary<Layer3Id, ElectronicsSystemDesignFunctionAdapter> functionInfoIdToFunctionAdapter)
    {
        foreach (ElectronicsSystemDesignInterfaceInfo interfaceInfo in interfaceInfos)
        {
            // Function ids are mapped lazily, so the lookup runs whenever the interface adapter
            // enumerates this sequence.
            IEnumerable<ElectronicsSystemDesignFunctionAdapter> functionAdapters = GetFunctionAdapters(interfaceInfo.RelatedFunctions
                    .Select(functionInfo => functionInfo.Id),
                functionInfoIdToFunctionAdapter);

            IEnumerable<ElectronicsSystemDesignNetAdapter> netAdapters = CreateNetAdapters(interfaceInfo.Signals);
            
            IEnumerable<LineAdapter> lineAdapters = GetLineAdapters(interfaceInfo.SourceFuncConnectionLineLink);

            yield return new ElectronicsSystemDesignInterfaceAdapter(interfaceInfo,
                ownerDocumentAdapter,
                functionAdapters,
                netAdapters,
                lineAdapters);
        }
    }

    private IEnumerable<ElectronicsSystemDesignFunctionAdapter> GetFunctionAdapters(IEnumerable<Layer3Id> functionInfosIds,
        IReadOnlyDictionary<Layer3Id, ElectronicsSystemDesignFunctionAdapter> functionInfoIdToFunctionAdapter)
    {
        foreach (Layer3Id functionInfoId in functionInfosIds)
        {
            // Ids missing from the map are skipped silently, so an interface can end up with fewer
            // function adapters than related functions; a repeated id yields the same adapter
            // twice.
            if (functionInfoIdToFunctionAdapter.TryGetValue(functionInfoId, out ElectronicsSystemDesignFunctionAdapter functionAdapter))
            {
                yield return functionAdapter;
            }
        }
    }

    private IEnumerable<ElectronicsSystemDesignNetAdapter> CreateNetAdapters(IEnumerable<ElectronicsSystemDesignSignalInfo> signalInfos)
    {
        foreach (ElectronicsSystemDesignSignalInfo signalInfo in signalInfos)
        {
            // Stays null when the implementation is neither a global signal nor an XNet, and the
            // net adapter is still created with a null implementation.
            RT_Workspace.IElectronicsSystemDesignNetImplementation? netImplementation = null;

            if (signalInfo.Implementation is GlobalSignalInfo)
            {
                netImplementation = ownerDocumentAdapter.ProjectAdapter.GetNetAdapter(signalInfo.Implementation.Id);
            }
            else if (signalInfo.Implementation is XNetInfo)
            {
                netImplementation = ownerDocumentAdapter.ProjectAdapter.GetXNetDefinitionAdapter(signalInfo.Implementation.Id);
            }

            yield return new ElectronicsSystemDesignNetAdapter(signalInfo,
                ownerDocumentAdapter,
                netImplementation);
        }
    }

    private IEnumerable<LineAdapter> GetLineAdapters(Core.Design.ConnectionLink connectionLink)
    {
        // The segments come from pooled objects tracked by this scope, so it has to stay open
        // while each segment is read below.
        var returnScope = new PooledObjectsReturnScope();
        try
        {
            foreach (Core.Design.Segment segment in connectionLink.GetSegments(ownerDocumentAdapter.DocumentData, ref returnScope))
            {
                // Each segment gets a freshly created id and its own two endpoints, with all three
                // flags false and a callback that returns null for any arguments.
                yield return new LineAdapter(Layer3Id.Create(),
                    segment.OwnerObject,
                    null,
                    segment.GetPoint1(),
                    segment.GetPoint2(),
                    false, false, false, (_, _) => null);
            }
        }
        finally
        {
            // In an iterator this runs when enumeration finishes or the enumerator is disposed,
            // which returns the pooled segment objects.
            returnScope.Dispose();
        }
    }
}
