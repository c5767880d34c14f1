using System;

namespace Melnotro.SimData.DocumentViews.Common;

/// <summary>
/// Marks a property copied to the clipboard as a column: its order among the columns and its
/// header (the property's name when none is given).
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class ClipboardAttribute : Attribute
{
    public ClipboardAttribute(int order, string name = null)
    {
        Order = order;
        Name = name;
    }

    public int Order { get; }

    public string Name { get; }
}
