/*
 * Compares two impedance profiles through their registered scalar properties and their nested
 * trace impedance lists. Each trace impedance on one side is paired with its counterpart on the
 * other side by a list matcher. Each matched pair's result is merged into a single collection
 * difference under "Items". Profiles are identified by a handle, their display name, and a short
 * name that combines the profile's flags with its target impedance.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbImpedanceProfileComparer<TObj> : PcbObjectComparer<TObj>
    where TObj : RT_PCB.IPCB_ImpedanceProfile
{
    public PcbImpedanceProfileComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj) => "ImpedanceProfile";

    protected override string GetHandle(TObj obj) => PcbHandles.GetHandle(obj);

    protected override string GetName(TObj obj)
    {
        // For example, a coplanar diff pair with target impedance 100 is named "DC100", while a
        // plain single-ended profile of 50 is named "S50", because the null coplanar prefix
        // interpolates as nothing.
        var pairPrefix = obj.GetState_IsDiffPair() ? "D" : "S";
        var coplanarPrefix = obj.GetState_IsCoplanar() ? "C" : null;
        return $"{pairPrefix}{coplanarPrefix}{obj.GetState_Impedance()}";
    }

    protected override string GetDisplayText(TObj obj) => obj.GetState_DisplayName();
    
    protected override CollectionPropertyDifference? CompareItems(TObj obj1, TObj obj2)
    {
        // Passed by ref below, so the helper can assign it; a null result is returned when the
        // loop adds nothing to it.
        CollectionPropertyDifference? diff = null;
        IObjectComparer comparer = new PcbTraceImpedanceComparer<RT_PCB.IPCB_TraceImpedance>(Parent, Context);
        // The matcher uses the trace comparer's own matching methods, so pairs are formed by the
        // rules that trace comparison applies.
        var matcher = new ObjectListsMatcher<RT_PCB.IPCB_TraceImpedance>(comparer.MatchingMethodsProvider);
        // The null-conditional calls let one profile be missing, with null passed in place of its
        // trace list.
        foreach (var rule in matcher.Match(obj1?.GetTraceImpedances(), obj2?.GetTraceImpedances()))
        {
            AddCollectionPropertyDifference(ref diff, comparer.Compare(rule.Obj1, rule.Obj2), "Items");
        }

        return diff;
    }
    
    public override void RegisterProperties()
    {
        base.RegisterProperties();
        RegisterProperty("DisplayName", obj => obj.GetState_DisplayName());
        RegisterProperty("Description", obj => obj.GetState_Name());
        // The impedance and the tolerance use the parent's unit-aware comparers and converters,
        // and their metadata is an invariant-culture string.
        RegisterProperty("TargetImpedance", obj => obj.GetState_Impedance(), Parent.ImpedanceComparer, Parent.ImpedanceConverter, obj => obj.GetState_Impedance().ToStringInvariant());
        RegisterProperty("TargetTolerance", obj => obj.GetState_ImpedanceTolerance(), Parent.PercentComparer, Parent.PercentConverter, obj => obj.GetState_ImpedanceTolerance().ToStringInvariant());
        RegisterProperty("IsDiffPair", obj => obj.GetState_IsDiffPair());
        RegisterProperty("IsCoplanar", obj => obj.GetState_IsCoplanar());
    }
}
