/*
 * Attribute for properties that carries a property key, a group key, a sort order and a
 * compact-mode flag, on top of the Description text it inherits from DescriptionAttribute. The
 * shorter constructors pass on to the longer ones with order 0 and compact mode allowed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Melnotro.ConstraintsManager.Implementation.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class ExportPropertyAttribute : DescriptionAttribute
{
    private bool allowInCompactMode;
    private string propertyKey;
    private string groupKey;
    private int order;

    public bool AllowInCompactMode => allowInCompactMode;

    public string PropertyKey => propertyKey;

    public string GroupKey => groupKey;

    public int Order => order;

    public ExportPropertyAttribute(string propertyKey, string groupKey) : this(propertyKey, groupKey, 0, true)
    {
    }

    public ExportPropertyAttribute(string propertyKey, string description, string groupKey)
        : this(propertyKey, description, groupKey, 0, true)
    {
    }

    /// <summary>
    /// With no separate description, the property key itself becomes the Description text given to
    /// the base attribute.
    /// </summary>
    public ExportPropertyAttribute(string propertyKey, string groupKey, int order, bool allowInCompactMode = true)
        : base(propertyKey)
    {
        this.propertyKey = propertyKey;
        this.groupKey = groupKey;
        this.order = order;
        this.allowInCompactMode = allowInCompactMode;
    }

    /// <summary>
    /// Here Description comes from the description argument while PropertyKey keeps the key, so the
    /// two can differ.
    /// </summary>
    public ExportPropertyAttribute(string propertyKey, string description, string groupKey, int order, bool allowInCompactMode = true)
        : base(description)
    {
        this.propertyKey = propertyKey;
        this.groupKey = groupKey;
        this.order = order;
        this.allowInCompactMode = allowInCompactMode;
    }
}
