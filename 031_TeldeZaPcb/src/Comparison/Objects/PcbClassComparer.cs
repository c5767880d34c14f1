/*
 * Compares two object classes by name, member kind, super-class flag and membership. CompareItems
 * turns membership into a set difference: a member present only in the first class is reported as
 * Removed, and one present only in the second is reported as Added. Each such member difference is
 * tagged with its class's member kind, converted to text. The Members property keeps the joined
 * member list as a display value.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Converters;
using RT_Comparison.Interfaces;
using System;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbClassComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbPrimitiveComparer<TObj>(parent, context)
    where TObj : RT_PCB.IPCB_ObjectClass
{
    /// <summary>
    /// This one converter instance is used both to convert the ClassKind property and to label
    /// member differences in CompareItems.
    /// </summary>
    protected PcbClassMemberKindConverter PcbClassMemberKindConverter { get; } = new();

    protected override string GetKind(TObj obj) => "ObjectClass";
    protected override string GetDisplayKind(TObj obj) => "Class";
    protected override string GetName(TObj obj) => obj.GetState_Name();
    protected override bool CompareNetAndLayer => false;

    /// <summary>
    /// Joins member names with ", "; a class without members yields null rather than an empty
    /// string.
    /// </summary>
    private string GetContainedMembersAsString(TObj obj)
    {
        var members = string.Join(", ", EdpHelper.GetContainedMembers(obj));
        return CommonHelper.IsNullOrEmpty(members) ? null : members;
    }

    /// <summary>
    /// Example: members {A, B} against {B, C} give A as Removed and C as Added, while B produces
    /// nothing.
    /// </summary>
    protected override CollectionPropertyDifference CompareItems(TObj obj1, TObj obj2)
    {
        CollectionPropertyDifference differences = null;
        // The kind text is taken only from an object that exists; a missing side leaves it null.
        var kind1 = obj1 != null ? PcbClassMemberKindConverter.ToString(obj1.GetState_MemberKind(), Context) : null;
        var kind2 = obj2 != null ? PcbClassMemberKindConverter.ToString(obj2.GetState_MemberKind(), Context) : null;
        var items1 = CommonHelper.ToHashSet(EdpHelper.GetContainedMembers(obj1));
        var items2 = CommonHelper.ToHashSet(EdpHelper.GetContainedMembers(obj2));

        foreach (var item in items1)
        {
            if (!items2.Contains(item))
            {
                // The member string serves as identifier, name and display text of the difference.
                var difference = new ObjectDifference(item, item, item, "ClassMembers", kind1, TCMP_ChangesKind.Removed);
                AddCollectionPropertyDifference(ref differences, difference, "Items");
            }
        }

        foreach (var item in items2)
        {
            if (!items1.Contains(item))
            {
                var difference = new ObjectDifference(item, item, item, "ClassMembers", kind2, TCMP_ChangesKind.Added);
                AddCollectionPropertyDifference(ref differences, difference, "Items");
            }
        }

        return differences;
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("Name", _ => _.GetState_Name());
        // The converter is applied to the compared value, while the display falls back to the
        // enum's own ToString.
        RegisterProperty("ClassKind", obj => obj.GetState_MemberKind(), null, PcbClassMemberKindConverter, obj => obj.GetState_MemberKind().ToString());
        RegisterProperty("IsSuperClass", obj => obj.GetState_SuperClass());
        // The pair predicate returns true for every pair, filling the same slot that BoardOrigin
        // uses for its missing-board test; individual member changes come from CompareItems.
        RegisterProperty("Members", _ => GetContainedMembersAsString(_), null, null, null, (_, _) => true);
    }
}
