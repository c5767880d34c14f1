/*
 * Base for signal-graph objects, each wrapping a core object and the hierarchy path it is seen at.
 * Equality combines the object type, the core object's id and that path, and each object keeps at
 * most one global signal and one local signal.
 */
using System.Diagnostics; 
using Melnotro.Sch.Core.Design; 
using Melnotro.Sch.SignalCreator.Project; 
using Rt_Schematic; 

namespace Melnotro.Sch.SignalCreator.Model;

[DebuggerDisplay("{Type}")]
public abstract class BaseObjectInfo : Layer3ObjectBase, System.IEquatable<BaseObjectInfo>
{
    public TObjectId Type { get; }

    public CoreObject Value { get; }

    public HierarchyPath HierarchyPath { get; }

    public GlobalSignalInfo GlobalSignal { get; private set; }

    public LocalSignalInfo LocalSignal { get; private set; }

    protected BaseObjectInfo(Layer3Id id, TObjectId type, CoreObject value, HierarchyPath hierarchyPath)
        : base(id)
    {
        Type = type;
        Value = value;
        HierarchyPath = hierarchyPath;
    }

    /// <summary>
    /// Of all the signals offered for a range, the one whose full name sorts first alphanumerically
    /// is kept, so the result does not depend on call order; for example, offering B and then A
    /// keeps A.
    /// </summary>
    public void SetSignal(SignalInfo signal)
    {
        if (signal is GlobalSignalInfo globalSignal)
        {
            if (GlobalSignal == null ||
                Base.Utils.AlphaNumericComparatorFast.CompareStr(globalSignal.FullNameInfo.FullName,
                                                             GlobalSignal.FullNameInfo.FullName) < 0)
            {
                GlobalSignal = globalSignal;
            }
        }
        else if (signal is LocalSignalInfo localSignal)
        {
            if (LocalSignal == null ||
                Base.Utils.AlphaNumericComparatorFast.CompareStr(localSignal.FullNameInfo.FullName,
                                                             LocalSignal.FullNameInfo.FullName) < 0)
            {
                LocalSignal = localSignal;
            }
        }
    }

    public override bool Equals(object obj)
    {
        return obj is BaseObjectInfo other && Equals(other);
    }

    public bool Equals(BaseObjectInfo other)
    {
        return EqualsWithoutHierarchy(other) && HierarchyPath.Equals(other.HierarchyPath);
    }

    /// <summary>
    /// Ignores the hierarchy path, so the same object seen under two sheet instances matches.
    /// </summary>
    public bool EqualsWithoutHierarchy(BaseObjectInfo other)
    {
        return other != null && Type == other.Type && Value.Id == other.Value.Id;
    }

    /// <summary>
    /// Type is left out of the hash; objects that are equal under Equals still hash alike, because
    /// Type only narrows equality.
    /// </summary>
    public override int GetHashCode()
    {
        int result = 19;
        result = result * 31 + Value.Id.GetHashCode();
        result = result * 31 + HierarchyPath.GetHashCode();
        return result;
    }
}
