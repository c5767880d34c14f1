/*
 * Base type for comparison differences, giving each instance a name, display text, a free Tag and
 * an Id taken from GlobalId when the object is built. Subclasses extend CopyFromObject and
 * Reverse. The Get/Set methods expose the same properties through the comparison interface.
 */
using TeldeZa.Contracts.Helpers;
using RT_Comparison.Interfaces;
using System.Runtime.InteropServices;

namespace TeldeZa.Contracts.Differences;

public abstract class Difference(string name, string displayText = null) : ICMP_Difference
{
    public uint Id { get; set; } = GlobalId.GetNext();

    /// <summary>
    /// Falls back to name when displayText is null or empty, so "" with name "Width" displays
    /// "Width".
    /// </summary>
    public string DisplayText { get; private set; } = string.IsNullOrEmpty(displayText) ? name : displayText;
    public string Name { get; private set; } = name;

    public object Tag { get; set; }

    /// <summary>
    /// Copies only Name and DisplayText; Id and Tag keep their values on this instance.
    /// </summary>
    public virtual void CopyFromObject(Difference sourceDifference)
    {
        Name = sourceDifference.Name;
        DisplayText = sourceDifference.DisplayText;
    }

    public virtual void CopyFrom([MarshalAs(UnmanagedType.Interface)] ICMP_Difference argSourceDifference)
    {
        // Sources that are not a Difference are ignored without error.
        if (argSourceDifference is Difference objDiff)
        {
            CopyFromObject(objDiff);
        }
    }

    public virtual void Reverse()
    {
    }

    public uint GetId()
    {
        return Id;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetDisplayText()
    {
        return DisplayText;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetName()
    {
        return Name;
    }

    public void SetDisplayText([MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        DisplayText = argValue;
    }

    public void SetName([MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        Name = argValue;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public object GetTag()
    {
        return Tag;
    }

    public void SetTag([In, MarshalAs(UnmanagedType.Interface)] object argValue)
    {
        Tag = argValue;
    }
}
