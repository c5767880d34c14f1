/*
 * Holds one parameter's name, configuration name, raw and effective values, and flags. An instance
 * can be built from plain strings, from a Parameter, or by copying another ParameterInfo. The
 * effective Value starts from RawValue, or from the description for Rule parameters, and SetValue
 * can replace it later while RawValue stays fixed. When built from a Parameter, a name of the form
 * 'name:config' is split at the first colon. Per-variant values go into a list that is created on
 * the first AddVariedValue.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.SignalCreator.Model;

public class ParameterInfo : IParameterInfo
{
    public string Name { get; }
    public string ConfigurationName { get; }
    private string value;
    private readonly string description;
    private bool isOverriden;
    public string Value => value;
    public string RawValue { get; }
    /// <summary>
    /// Shared empty list returned by VariedValues until a varied value is added, so a list is only
    /// allocated when needed.
    /// </summary>
    private static readonly IReadOnlyList<(string variantName, string value)> EmptyVariedValues = Array.Empty<(string variantName, string value)>();
    private List<(string variantName, string value)>? variedValues;

    public string UniqueId { get; }

    public string Description
    {
        get
        {
            // With no description, non-virtual parameters and Comment parameters fall back to the
            // current value; virtual non-Comment parameters return the empty description.
            if (description.Length == 0 && (!IsVirtual || IsComment))
                return value;

            return description;
        }
    }

    public bool IsVisible { get; }

    public bool IsVirtual { get; private set; }

    public bool AllowLibSync { get; }
    public bool AllowDbSync { get; }
    public bool IsComment { get; }
    public bool IsRule { get; }

    // May be null for virtual parameters
    public ISchDataParameter? ParameterData { get; private set; }

    public string? OverrideRawValue { get; private set; }

    public IReadOnlyList<(string variantName, string value)> VariedValues => variedValues ?? EmptyVariedValues;

    /// <summary>
    /// Short form: no configuration, unique id or description; hidden, non-virtual, and both kinds
    /// of sync allowed.
    /// </summary>
    public ParameterInfo(string name, string rawValue) : this(name, string.Empty, rawValue, string.Empty, string.Empty, false, false, true, true) { }

    public ParameterInfo(string? name,
                         string? configurationName,
                         string? rawValue,
                         string? uniqueId,
                         string? description,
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
        // Name tests ignore case, and a parameter is never both Comment and Rule.
        IsComment = Name.Equals("Comment", StringComparison.OrdinalIgnoreCase);
        IsRule = !IsComment && Name.Equals("Rule", StringComparison.OrdinalIgnoreCase);
        this.description = description ?? string.Empty;
        InitializeValue();
    }

    public ParameterInfo(Parameter parameter) : this(parameter, false) { }

    public ParameterInfo(Parameter parameter, bool isVirtual)
    {
        TryDivideNameIntoNameAndConfigurationName(parameter.Name, out var name, out var configurationName);
        Name = name;
        ConfigurationName = configurationName;
        RawValue = parameter.Value;
        // A null unique id from the schematic data is stored as empty.
        UniqueId = parameter.SchData.GetUniqueId() ?? string.Empty;
        IsVisible = !parameter.SchData.GetIsHidden();
        IsVirtual = isVirtual;
        AllowLibSync = parameter.SchData.GetAllowLibrarySynchronize();
        AllowDbSync = parameter.SchData.GetAllowDatabaseSynchronize();
        IsComment = Name.Equals("Comment", StringComparison.OrdinalIgnoreCase);
        IsRule = !IsComment && Name.Equals("Rule", StringComparison.OrdinalIgnoreCase);
        ParameterData = parameter.SchData;
        description = parameter.Description;
        InitializeValue();
    }

    public ParameterInfo(ParameterInfo parameterInfo)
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
        value = parameterInfo.value;
        isOverriden = parameterInfo.isOverriden;
        description = parameterInfo.description;
        // The varied-values list is duplicated so each instance can add variants on its own;
        // ParameterData is the same reference in both.
        variedValues = parameterInfo.variedValues == null ? null : new List<(string variantName, string value)>(parameterInfo.variedValues);
    }

    private void InitializeValue()
    {
        // A Rule with a non-empty description takes that as its value. Otherwise the value is
        // RawValue, or empty when RawValue.IsAsterisk() holds.
        if (IsRule && description.Length != 0)
            value = description;
        else
            value = !RawValue.IsAsterisk() ? RawValue : string.Empty;
    }

    private void TryDivideNameIntoNameAndConfigurationName(string nameToDivide,
                                                           out string name,
                                                           out string configurationName)
    {
        // Splits at the first colon, e.g. 'Value:Alt' yields name 'Value' and configuration 'Alt'.
        // Without a colon the whole trimmed name is used and the configuration is empty.
        var indexOfColon = nameToDivide.IndexOf(':');
        if (indexOfColon != -1)
        {
            name = nameToDivide.TrimmedSubstringFromPool(0, indexOfColon);
            configurationName = nameToDivide.TrimmedSubstringFromPool(indexOfColon + 1);
        }
        else
        {
            name = nameToDivide.Trim();
            configurationName = string.Empty;
        }
    }

    public void SetValue(string value)
    {
        // Marks the value as overridden even when the new value is empty; null is stored as empty.
        isOverriden = true;
        this.value = value ?? string.Empty;
    }

    public bool HasOverrideValue()
    {
        // An override counts only if the value is non-empty or RawValue.IsAsterisk() is false, so
        // clearing the value of such a parameter does not count.
        return isOverriden && (value.Length > 0 || !RawValue.IsAsterisk());
    }

    public void SetIsVirtual(bool isVirtual)
    {
        IsVirtual = isVirtual;
    }

    public void SetParameterData(ISchDataParameter? parameterData)
    {
        ParameterData = parameterData;
    }

    public void SetOverrideRawValue(string? overrideRawValue)
    {
        // Null is stored as empty, so once this setter has run OverrideRawValue is never null.
        OverrideRawValue = overrideRawValue ?? string.Empty;
    }

    public void AddVariedValue(string variantName, string variedValue)
    {
        // Created on first use. A repeated variant name is appended as a new entry, not replaced.
        variedValues ??= [];
        variedValues.Add((variantName, variedValue));
    }
}
