/*
 * Builds one differential pair adapter per differential pair info and sorts the result. The infos
 * come from the constraints manager adapter when the project's new constraints manager mode is on
 * and the caller has not forced the old mode. Otherwise they come from the compiled data's
 * differential pair info collector. Each adapter receives its positive and negative nets, looked
 * up by signal id through the supplied nets provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public class DifferentialPairAdaptersCollector : ObjectClassAdaptersCollector
{
    private readonly DocumentBaseAdapter documentBaseAdapter;
    private readonly CompiledData compiledData;

    private readonly Func<Layer3Id, NetAdapter> netsProvider;
    private readonly ConstraintsManagerAdapter? constraintsManagerAdapter;

    /// <summary>
    /// When true, the compiled data source is used even if the project is in new mode.
    /// </summary>
    private readonly bool forceOldConstraintsManagerMode;

    public DifferentialPairAdaptersCollector(DocumentBaseAdapter documentBaseAdapter, CompiledData compiledData,
        Func<Layer3Id, NetAdapter> netsProvider,
        ConstraintsManagerAdapter? constraintsManagerAdapter = null,
        bool forceOldConstraintsManagerMode = false)
    {
        this.documentBaseAdapter = documentBaseAdapter;
        this.compiledData = compiledData;
        this.netsProvider = netsProvider;
        this.constraintsManagerAdapter = constraintsManagerAdapter;

        this.forceOldConstraintsManagerMode = forceOldConstraintsManagerMode;
    }

    public IReadOnlyList<DifferentialPairAdapter> CollectDifferentialPairAdapters()
    {
        var diffPairs = new List<DifferentialPairAdapter>();

        // A missing signal, or a net the provider does not return, leaves that side of the pair
        // without a net; the adapter is still added to the list.
        void AddNetToDifferentialPair(DifferentialPairInfoSignal? signal, DifferentialPairAdapter differentialPair)
        {
            NetAdapter? netAdapter = signal != null ? netsProvider(signal.Info.Id) : null;
            if (netAdapter != null)
            {
                differentialPair.AddNet(netAdapter, signal!.Info.FullNameInfo.FullName, signal.Type, signal.Info.FullNameInfo.DiffPairSuffix);
            }
        }

        bool isNewMode = !forceOldConstraintsManagerMode && documentBaseAdapter.Project.IsNewConstraintsManagerModeEnabled();

        IEnumerable<DifferentialPairInfo> differentialPairInfos;
        if (isNewMode)
        {
            // In new mode a missing constraints manager adapter yields no pairs at all, with no
            // fallback to the compiled data.
            differentialPairInfos = constraintsManagerAdapter?.DifferentialPairInfos ?? Enumerable.Empty<DifferentialPairInfo>();
        }
        else
        {
            differentialPairInfos = compiledData.GetDifferentialPairInfosCollector().GetDifferentialPairInfos();
        }

        foreach (var diffPairInfo in differentialPairInfos)
        {
            var differentialPairAdapter = new DifferentialPairAdapter(Layer3Id.Create(),
                diffPairInfo.Name,
                documentBaseAdapter,
                diffPairInfo,
                isNewMode);
            AddNetToDifferentialPair(diffPairInfo.PositiveSignal, differentialPairAdapter);
            AddNetToDifferentialPair(diffPairInfo.NegativeSignal, differentialPairAdapter);
            diffPairs.Add(differentialPairAdapter);
        }

        SortObjectClassAdapters(diffPairs);

        return diffPairs;
    }

    /// <summary>
    /// When the base comparison ties, pairs are ordered by positive net suffix and then by negative
    /// net suffix, compared with AlphaNumericComparatorFast. The casts expect both arguments to be
    /// differential pair adapters, which holds for the list sorted above.
    /// </summary>
    protected override int CompareObjectClassAdapters(ObjectClassAdapter objectClassAdapter1,
        ObjectClassAdapter objectClassAdapter2)
    {
        var result = base.CompareObjectClassAdapters(objectClassAdapter1, objectClassAdapter2);
        if (result != 0)
        {
            return result;
        }

        var diffPairAdapter1 = (DifferentialPairAdapter)objectClassAdapter1;
        var diffPairAdapter2 = (DifferentialPairAdapter)objectClassAdapter2;

        result = AlphaNumericComparatorFast.CompareStr(diffPairAdapter1.PositiveNetSuffix,
            diffPairAdapter2.PositiveNetSuffix);

        if (result != 0)
        {
            return result;
        }

        result = AlphaNumericComparatorFast.CompareStr(diffPairAdapter1.NegativeNetSuffix,
            diffPairAdapter2.NegativeNetSuffix);

        return result;
    }
}
