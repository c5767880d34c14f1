/*
 * Stores harness parameters by name for one owner object type and exposes them through
 * IParametersCollector. AddOrUpdate replaces an existing entry, TryAdd keeps the first one, and
 * both refuse null or empty names with a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Design;
using NLog;
using Rt_Schematic;

namespace Melnotro.Har.Core.Utils;

public class HarnessParametersCollector : IParametersCollector
{
  private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

  /// <summary>
  /// Keys compare ordinal ignore-case, so "Color" and "COLOR" are the same entry.
  /// </summary>
  private readonly Dictionary<string, HarnessParameterInfo> map = new(StringComparer.OrdinalIgnoreCase);

  public IReadOnlyDictionary<string, HarnessParameterInfo> Map => map;

  /// <summary>
  /// HarnessCompilationParametersProvider compares this with the harness entry type to choose how
  /// document parameters are handled.
  /// </summary>
  public TObjectId OwnerType { get; }

  public static void Init()
  {
    // Создать объект чтобы появился лог инициализации плагина
  }

  public void AddOrUpdate(string parameterName, HarnessParameterInfo parameter)
  {
    if (!string.IsNullOrEmpty(parameterName))
    {
      map[parameterName] = parameter;
    }
    else
    {
      Logger.Warn($"{nameof(HarnessParametersCollector)}.{nameof(AddOrUpdate)} - " +
        $"Empty-name parameters are not supported, addition denied.");
    }
  }

  public HarnessParametersCollector(TObjectId ownerType)
  {
    OwnerType = ownerType;
  }

  public void TryAdd(string parameterName, HarnessParameterInfo parameter)
  {
    if (!string.IsNullOrEmpty(parameterName))
    {
      if (!map.ContainsKey(parameterName))
      {
        map.Add(parameterName, parameter);
      }
    }
    else
    {
      Logger.Warn($"{nameof(HarnessParametersCollector)}.{nameof(TryAdd)} - " +
        $"Empty-name parameters are not supported, addition denied.");
    }
  }

  #region IParametersCollector implementations

  public IEnumerable<IParameterInfo> GetParameters(Func<IParameterInfo, bool> predicate)
  {
    // Filtering is deferred: the sequence reads the live map when enumerated, so it reflects later
    // additions.
    return Map.Values.Where(predicate);
  }

  public bool TryGetParameter(string key, out IParameterInfo value)
  {
    // On a miss the out value is null and false is returned.
    var result = Map.TryGetValue(key, out var harnessParamInfo);
    value = harnessParamInfo;
    return result;
  }
  
  #endregion
}
