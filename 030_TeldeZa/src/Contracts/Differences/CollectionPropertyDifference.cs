/*
 * Represents a property difference whose value is a collection, holding one ObjectDifference per
 * compared item. AddItem and AddItemIfNotNull serve managed callers. The Get/Add/Delete/Clear
 * ObjectDifference methods expose the same Items list through the comparison interface. Copying
 * and reversing extend the base behaviour so that the items follow the parent.
 */
using System.Runtime.InteropServices;

namespace TeldeZa.Contracts.Differences;

public class CollectionPropertyDifference(string name, string displayText = null) : PropertyDifference(name, displayText), RT_Comparison.Interfaces.ICMP_CollectionPropertyDifference
{
    public List<ObjectDifference> Items { get; } = [];

    public CollectionPropertyDifference():this(null,null) {}
   
    public void AddItem(ObjectDifference item)
    {
        Items.Add(item);
    }

    public void AddItemIfNotNull(ObjectDifference item)
    {
        if (item==null)
            return;
        Items.Add(item);
    }

    public override string ToString()
    {
        // For example, display text Size with three items gives "Size Items:3".
        return DisplayText + " Items:" + Items.Count.ToString();
    }

    public override void CopyFromObject(Difference sourceDifference)
    {
        base.CopyFromObject(sourceDifference);

        // Items are cleared first, so copying from a difference that is not a collection leaves an
        // empty list rather than stale items.
        Items.Clear();
        if (sourceDifference is not CollectionPropertyDifference collDiff)
            return;

        foreach (var item in collDiff.Items)
        {
            // Each item is copied into a new ObjectDifference, so the two collections share no
            // item instances.
            var objDiff = new ObjectDifference();
            objDiff.CopyFromObject(item);
            Items.Add(objDiff);
        }
    }

    public override void Reverse()
    {
        base.Reverse();
        foreach (var item in Items)
        {
            item.Reverse();
        }
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_ObjectDifference GetObjectDifference(int argIndex)
    {
        return Items[argIndex];
    }

    public int GetObjectDifferenceCount()
    {
        return Items.Count;
    }

    public override RT_Comparison.Interfaces.TCMP_PropertyDifferenceKind GetKind()
    {
        return RT_Comparison.Interfaces.TCMP_PropertyDifferenceKind.CollectionProperty;
    }

    public void AddObjectDifference([MarshalAs(UnmanagedType.Interface)] RT_Comparison.Interfaces.ICMP_ObjectDifference argValue)
    {
        // Only the concrete ObjectDifference type can be stored; other implementations of the
        // interface are rejected with ArgumentException.
        if (argValue is not ObjectDifference objDiff)
        {
            throw new ArgumentException(@"Unsupported object """ + argValue.GetDisplayText() + @"""");
        }
        Items.Add(objDiff);
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_Comparison.Interfaces.ICMP_ObjectDifference AddNewObjectDifference()
    {
        var result = new ObjectDifference();

        Items.Add(result);
        return result;
    }

    public void DeleteObjectDifference(int argIndex)
    {
        // The allowed range is 0 to Count - 1; for an empty list the upper bound is -1.
        TeldeZa.Helpers.CommonHelper.CheckRange(0, Items.Count - 1, argIndex);
        Items.RemoveAt(argIndex);
    }

    public void ClearObjectDifferences()
    {
        Items.Clear();
    }
}
