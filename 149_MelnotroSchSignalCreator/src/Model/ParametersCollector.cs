/*
 * Gathers parameters into a case-insensitive name map for one owner object type and compilation
 * type. AddOrUpdate overwrites an existing name, while TryAdd keeps the first one. Names accepted
 * by IsDirectiveParameterName are stored under a key with a fresh GUID suffix, so repeated
 * directives never collide. Null or empty names are logged as warnings and dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.ModelUtils;
using NLog;
using Rt_Schematic;
using static Melnotro.Sch.SignalCreator.Utils.ParameterUtils;

namespace Melnotro.Sch.SignalCreator.Model;

public class ParametersCollector : IParametersCollector
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private readonly Dictionary<string, ParameterInfo> map = new Dictionary<string, ParameterInfo>(StringComparer.OrdinalIgnoreCase);
    public IReadOnlyDictionary<string, ParameterInfo> Map => map;

    public TObjectId OwnerType { get; }
    public CompilationType CompilationType { get; }

    public static void Init()
    {
    }

    /// <summary>
    /// The compilation type is derived from the project by CompilationTypeUtils; project may be
    /// null.
    /// </summary>
    public ParametersCollector(TObjectId ownerType, ProjectData? project) : this(ownerType, CompilationTypeUtils.GetCompilationType(project))
    {
    }

    public ParametersCollector(TObjectId ownerType, CompilationType compilationType)
    {
        OwnerType = ownerType;
        CompilationType = compilationType;
    }

    public void AddOrUpdate(string parameterName, ParameterInfo parameter)
    {
        if (!string.IsNullOrEmpty(parameterName))
        {
            if (IsDirectiveParameterName(parameterName))
                map[$"{parameterName}_{Guid.NewGuid()}"] = parameter;
            else
                map[parameterName] = parameter;
        }
        else
        {
            Logger.Warn("ParametersCollector.AddOrUpdate - Empty-name parameters are not supported, addition denied.");
        }
    }

    public void TryAdd(string parameterName, ParameterInfo parameter)
    {
        if (!string.IsNullOrEmpty(parameterName))
        {
            if (IsDirectiveParameterName(parameterName))
                map.Add($"{parameterName}_{Guid.NewGuid()}", parameter);
            else if (!map.ContainsKey(parameterName))
                map.Add(parameterName, parameter);
        }
        else
        {
            Logger.Warn("ParametersCollector.TryAdd - Empty-name parameters are not supported, addition denied.");
        }
    }

    public IEnumerable<IParameterInfo> GetParameters(Func<IParameterInfo, bool> predicate)
    {
        // Filters lazily over the live map, so adding parameters while the result is being
        // enumerated throws.
        return Map.Values.Where(predicate);
    }

    public bool TryGetParameter(string key, out IParameterInfo? value)
    {
        // Lookup ignores case. Directive parameters are reachable only through GetParameters
        // because their keys carry a suffix.
        if (Map.TryGetValue(key, out var parameterInfo))
        {
            value = parameterInfo;
            return true;
        }
        value = null;
        return false;
    }
}
