using System;

namespace ConstraintsManager.UI.Attributes.Validation;

/// <summary>
/// The place of a rule value among the values a rule writes when it is exported.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class XmlExportOrdinalAttribute : Attribute
{
    public XmlExportOrdinalAttribute(int ordinal)
    {
        Ordinal = ordinal;
    }

    public int Ordinal { get; }
}
