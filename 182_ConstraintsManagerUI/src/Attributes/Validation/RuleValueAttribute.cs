using System;

namespace ConstraintsManager.UI.Attributes.Validation;

/// <summary>
/// A rule value's kind and permitted range (in mils for lengths), the resource names of its caption
/// and of the message shown for a value outside the range, and its default text.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class RuleValueAttribute : Attribute
{
    public RuleValueAttribute(ConstraintValueType valueType, double minimum, double maximum, string captionResourceName,
        string errorResourceName, string defaultValue)
    {
        ValueType = valueType;
        Minimum = minimum;
        Maximum = maximum;
        CaptionResourceName = captionResourceName;
        ErrorResourceName = errorResourceName;
        DefaultValue = defaultValue;
    }

    public ConstraintValueType ValueType { get; }

    public double Minimum { get; }

    public double Maximum { get; }

    public string CaptionResourceName { get; }

    public string ErrorResourceName { get; }

    public string DefaultValue { get; }
}
