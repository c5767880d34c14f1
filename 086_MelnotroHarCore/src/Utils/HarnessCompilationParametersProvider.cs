/*
 * Feeds formula evaluation with harness parameters taken from a shared HarnessParametersCollector,
 * and writes calculated values back into that collector. It emits document parameters unless the
 * collector belongs to a harness entry; in that case it merges project values into the collector
 * instead. Object parameters come from the collector's map, and additional ones come from a
 * caller-supplied dictionary. The recursive fallback reads ProjectParameters, which the base fills
 * only in FillProjectParameters, so that call must come first.
 */
using Melnotro.Har.Core.Design;

using System;
using System.Collections.Generic;
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Utils;
using RT_SchDataModel;
using Rt_Schematic;

using SchEngine = Melnotro.Sch.DataModel.EngineObjects;

namespace Melnotro.Har.Core.Utils;

public class HarnessCompilationParametersProvider : HarnessParametersProvider
{
  private readonly HarnessParametersCollector parametersCollector;
  private readonly IReadOnlyDictionary<string, string> additionalParameters;

  /// <summary>
  /// The base gets no graphical object because object parameters come from the collector; a null
  /// additionalParameters is skipped.
  /// </summary>
  public HarnessCompilationParametersProvider(
    HarnessParametersCollector parametersCollector,
    HarnessDocument harnessDocument,
    IHarnessProject harnessProject,
    IHarnessProjectOptions harnessProjectOptions,
    IReadOnlyDictionary<string, string> additionalParameters)
    : base(null, harnessDocument, harnessProject, harnessProjectOptions)
  {
    this.parametersCollector = parametersCollector;
    this.additionalParameters = additionalParameters;
  }

  public override void FillDocumentParameters(Action<string, string, int> parametersConsumer)
  {
    // Harness connector can use Harness Connector document or variable as a parameter source
    if (parametersCollector.OwnerType != TObjectId.eHarnessEntry)
    {
      // Fill harness document parameters
      foreach (var documentParameter in HarnessDocument.Parameters)
      {
        // An override from HarnessParametersUtils wins and is reported at level 2, the same level
        // as plain document values.
        if (HarnessParametersUtils.TryGetParameterOverrideValue(documentParameter, HarnessDocument, HarnessProject, out var overrideValue))
        {
          CollectParameter(parametersConsumer, documentParameter.Name, overrideValue, 2);
        }
        else
        {
          var parameterValue = documentParameter.Value;

          if (ShowRecursiveParameters)
          {
            // Only an empty or asterisk value is replaced, and only when the project defines the
            // same name (case-insensitive lookup).
            if (string.IsNullOrEmpty(parameterValue) || parameterValue.IsAsterisk())
            {
              if (ProjectParameters.TryGetValue(documentParameter.Name, out var projectParameterValue))
              {
                parameterValue = projectParameterValue;
              }
            }
          }

          CollectParameter(parametersConsumer, documentParameter.Name, parameterValue, 2);
        }
      }
    }
    else
    {
      // Update harness connector parameters in parameter collector if is necessary
      if (ShowRecursiveParameters)
      {
        foreach (var documentParameter in HarnessDocument.Parameters)
        {
          // For a harness entry nothing is emitted; matching collector entries with empty or
          // asterisk raw values get the project value through SetValue, which marks them
          // overridden.
          if (parametersCollector.Map.TryGetValue(documentParameter.Name, out var parameterInfo))
          {
            if (string.IsNullOrEmpty(parameterInfo.RawValue) || parameterInfo.RawValue.IsAsterisk())
            {
              if (ProjectParameters.TryGetValue(documentParameter.Name, out var projectParameterValue))
              {
                parameterInfo.SetValue(projectParameterValue);
                parametersCollector.AddOrUpdate(documentParameter.Name, parameterInfo);
              }
            }
          }
        }
      }
    }
  }

  public override void FillObjectParameters(Action<string, string, int> parametersConsumer)
  {
    foreach (var parameterKvp in parametersCollector.Map)
    {
      // An asterisk raw value passes through unless overridden; e.g. raw "*" never set sends "*"
      // rather than the empty Value, while after SetValue("5") it sends "5".
      var useRawValue = parameterKvp.Value.RawValue.IsAsterisk() && !parameterKvp.Value.HasOverrideValue();
      var parameterKey = parameterKvp.Key;
      var parameterValue = useRawValue ? parameterKvp.Value.RawValue : parameterKvp.Value.Value;

      CollectParameter(parametersConsumer, parameterKey, parameterValue, 5);
    }
  }

  public override void FillAdditionalParameters(Action<string, string, int> parametersConsumer)
  {
    if (additionalParameters != null)
    {
      foreach (var parameter in additionalParameters)
      {
        CollectParameter(parametersConsumer, parameter.Key, parameter.Value, 4);
      }
    }
  }

  public override void ApplyResults(IReadOnlyDictionary<string, string> calculatedParameters)
  {
    foreach (var parameter in calculatedParameters)
    {
      // Only names already in the collector change, and a result equal to the raw value ignoring
      // case (raw "Red", result "red") leaves the entry unchanged and not overridden.
      if (parametersCollector.Map.TryGetValue(parameter.Key, out var parameterInfo)
          && !parameterInfo.RawValue.Equals(parameter.Value, StringComparison.OrdinalIgnoreCase))
      {
        parameterInfo.SetValue(parameter.Value);
      }
    }
  }
}
