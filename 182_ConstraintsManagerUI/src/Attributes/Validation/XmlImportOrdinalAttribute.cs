using System;

namespace ConstraintsManager.UI.Attributes.Validation;

/// <summary>
/// The place of a rule value among the values a rule reads when it is imported.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class XmlImportOrdinalAttribute : Attribute
{
    public XmlImportOrdinalAttribute(int ordinal)
    {
        Ordinal = ordinal;
    }

    public int Ordinal { get; }
}
