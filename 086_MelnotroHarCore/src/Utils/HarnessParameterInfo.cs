/*
 * Holds one harness parameter: a name split from an optional configuration suffix, the raw text, a
 * display value and a set of flags, plus whether a value has been set over the raw one. Instances
 * are shared through HarnessParametersCollector, so SetValue on one is seen by every holder. The
 * copy constructor builds a separate object with the same state, including the private override
 * flags. Value starts as the raw text, or empty when the raw text is an asterisk value.
 */
using System;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using OriginalParameterInfo = Melnotro.Sch.Interfaces.Design.IParameterInfo;

namespace Melnotro.Har.Core.Utils;

/// <summary>
/// Represents harness parameter.
/// Holds shared parameter data.
/// </summary>
public class HarnessParameterInfo : OriginalParameterInfo
{
  private readonly string description;

  private bool isOverriden;
  private bool needsCalculation = true;

  public string Name { get; }

  public string ConfigurationName { get; }

  public string Value { get; private set; }

  public string RawValue { get; }

  public string UniqueId { get; }

  /// <summary>
  /// Falls back to Value when no description was given and the parameter is non-virtual or named
  /// Comment; e.g. a Comment with empty description and Value "abc" reports "abc", while a virtual
  /// non-comment parameter reports the empty description.
  /// </summary>
  public string Description =>
    description.Length == 0 && (IsVirtual == false || IsComment)
      ? Value
      : description;

  public bool IsVisible { get; }

  public bool IsVirtual { get; private set; }

  public bool AllowLibSync { get; }

  public bool AllowDbSync { get; }

  public bool IsComment { get; }

  public bool IsRule { get; }

  public Melnotro.Sch.Interfaces.Objects.ISchDataParameter ParameterData { get; }

  public string OverrideRawValue { get; private set; }

  public HarnessParameterInfo(string name, string rawValue)
    : this(name, string.Empty, rawValue, string.Empty, string.Empty, false, false)
  {
  }

  /// <summary>
  /// Constructor for simple HarnessParameter creation
  /// </summary>
  public HarnessParameterInfo(
    string name,
    string configurationName,
    string rawValue,
    string uniqueId,
    string description,
    bool isVisible,
    bool isVirtual,
    bool allowLibSync = true,
    bool allowDbSync = true)
  {
    Name = name ?? string.Empty;
    ConfigurationName = configurationName ?? string.Empty;
    RawValue = rawValue ?? string.Empty;
    UniqueId = uniqueId ?? string.Empty;
    IsVisible = isVisible;
    IsVirtual = isVirtual;
    AllowLibSync = allowLibSync;
    AllowDbSync = allowDbSync;
    // Matching ignores case, so "comment" and "COMMENT" also count; IsRule stays false for a
    // Comment.
    IsComment = Name.Equals("Comment", StringComparison.OrdinalIgnoreCase);
    IsRule = !IsComment && Name.Equals("Rule", StringComparison.OrdinalIgnoreCase);
    Value = !RawValue.IsAsterisk() ? RawValue : string.Empty;
    this.description = description ?? string.Empty;
  }

  /// <summary>
  /// Constructor for converter from HarnessParameter
  /// </summary>
  public HarnessParameterInfo(Har.Base.Design.HarnessParameter parameter, bool isVirtual)
  {
    // A name like "Color : Red" becomes Name "Color" and ConfigurationName "Red"; without a colon
    // the configuration name is empty.
    TryDivideNameIntoNameAndConfigurationName(parameter.Name, out var name, out var configurationName);
    Name = name;
    ConfigurationName = configurationName;
    RawValue = parameter.Value;
    UniqueId = parameter.DataObject.GetUniqueId() ?? string.Empty;
    IsVisible = !parameter.IsHidden;
    IsVirtual = isVirtual;
    AllowLibSync = parameter.AllowLibrarySynchronize;
    IsComment = Name.Equals("Comment", StringComparison.OrdinalIgnoreCase);
    IsRule = !IsComment && Name.Equals("Rule", StringComparison.OrdinalIgnoreCase);
    ParameterData = parameter.DataObject;
    Value = !RawValue.IsAsterisk() ? RawValue : string.Empty;
    description = parameter.Description;
  }

  public HarnessParameterInfo(HarnessParameterInfo parameterInfo)
  {
    Name = parameterInfo.Name;
    ConfigurationName = parameterInfo.ConfigurationName;
    RawValue = parameterInfo.RawValue;
    UniqueId = parameterInfo.UniqueId;
    IsVisible = parameterInfo.IsVisible;
    IsVirtual = parameterInfo.IsVirtual;
    AllowLibSync = parameterInfo.AllowLibSync;
    AllowDbSync = parameterInfo.AllowDbSync;
    IsComment = parameterInfo.IsComment;
    IsRule = parameterInfo.IsRule;
    ParameterData = parameterInfo.ParameterData;
    OverrideRawValue = parameterInfo.OverrideRawValue;
    Value = parameterInfo.Value;
    isOverriden = parameterInfo.isOverriden;
    description = parameterInfo.description;
    needsCalculation = parameterInfo.needsCalculation;
  }

  /// <summary>
  /// Parameter name can be formatted as "RawName:ConfigurationName"
  /// Result names are trimmed
  /// </summary>
  private void TryDivideNameIntoNameAndConfigurationName(string nameToDivide, out string name, out string configurationName)
  {
    var parameterNameDivider = ':';
    // Only the first colon splits, so "A:B:C" gives "A" and "B:C".
    int dividerIndex = nameToDivide.IndexOf(parameterNameDivider);

    if (dividerIndex != -1)
    {
      name = nameToDivide[..dividerIndex].Trim();
      configurationName = nameToDivide[(dividerIndex + 1)..].Trim();
    }
    else
    {
      name = nameToDivide.Trim();
      configurationName = string.Empty;
    }
  }

  /// <summary>
  /// Marks the value as overridden even when it equals the raw text; null becomes empty.
  /// </summary>
  public void SetValue(string value)
  {
    needsCalculation = true;
    isOverriden = true;
    Value = value ?? string.Empty;
  }

  public bool HasOverrideValue()
  {
    // An override counts only if it left a non-empty value or the raw text is not an asterisk
    // value; e.g. SetValue("") on raw "*" gives false, so consumers still use the raw asterisk.
    return isOverriden && (Value.Length != 0 || RawValue.IsAsterisk() == false);
  }

  public void SetIsVirtual(bool isVirtual)
  {
    IsVirtual = isVirtual;
  }

  /// <summary>
  /// Stored separately; it changes neither Value nor the override flag.
  /// </summary>
  public void SetOverrideRawValue(string overrideRawValue)
  {
    OverrideRawValue = overrideRawValue ?? string.Empty;
  }
}
