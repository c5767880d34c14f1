/*
 * Converts rules between the module's rule data classes and the PCB API's IPCB_Rule objects, with
 * PcbIntegrationMapper doing the field mapping in both directions. To turn a native rule into
 * data, it finds the concrete BaseRuleData class for the rule's type in a static list that holds
 * one instance of each such class, built once by reflection. The other direction asks the data
 * provider for an empty native rule of the matching kind and then fills it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping;
using RT_PCB;


namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
  public class RuleModelBridge : IRuleModelBridge
  {
    private readonly IDataProvider dataProvider;
    /// <summary>
    /// Shared by all instances and built on first use. Its entries serve only as a lookup from
    /// RuleType to concrete class.
    /// </summary>
    private static List<BaseRuleData> defaultRuleData;

    public RuleModelBridge(IDataProvider dataProvider)
    {
       this.dataProvider = dataProvider;
    }


    private void FillRuleCollection()
    {
      if (defaultRuleData == null)
      {
        var type = typeof(BaseRuleData);
        defaultRuleData = new List<BaseRuleData>();
        // Takes every public, non-abstract type in BaseRuleData's assembly that is assignable to
        // it. Each needs a public parameterless constructor, or CreateInstance throws
        // MissingMethodException.
        var types = type.Assembly.GetExportedTypes().Where(p => type.IsAssignableFrom(p) && !p.IsAbstract).ToArray();
        foreach (Type typeInfo in types)
        {
          var ruleData = (BaseRuleData)Activator.CreateInstance(typeInfo);
          defaultRuleData.Add(ruleData);
        }
      }
    }
    /// <summary>
    /// Returns null when there is no data provider.
    /// </summary>
    public object GetNativeModel(IRuleData ruleData)
    {
      if (dataProvider != null)
      {
        var kind = ruleData.RuleType.ToRuleKind();
        var pcbRule = (IPCB_Rule)dataProvider.CreateRuleObject(kind);
        PcbIntegrationMapper.MapDataToPcbRule(ruleData, pcbRule, dataProvider);
        return pcbRule;
      }

      return null;
    }

    public IRuleData GetDomainModel(object ruleModel, object additionalInfo = null)
    {
      FillRuleCollection();
      if (ruleModel is IPCB_Rule pcbRule)
      {
        var ruleType = ((IPCB_Rule)ruleModel).GetState_RuleKind().ToRuleType();
        // If several classes share a RuleType, the first in the list wins. A kind with no matching
        // class returns null.
        var model = defaultRuleData.FirstOrDefault(x => x.RuleType == ruleType);
        if (model == null)
          return null;

        // A new instance of the matched class is created, so the cached prototype is never handed
        // out or changed.
        var result = (IRuleData)Activator.CreateInstance(model.GetType());
        PcbIntegrationMapper.MapPcbRuleToData(pcbRule, result, dataProvider);
        // The name is set after mapping, so the native rule's name replaces whatever the mapper
        // left in it.
        result.Name = pcbRule.GetState_Name();
        return result;
      }
      return null;
    }


    /// <summary>
    /// These casts throw InvalidCastException when the object is not an IPCB_Rule.
    /// </summary>
    public void UpdateDomainModel(IRuleData domainModel, object ruleModel)
    {
      PcbIntegrationMapper.MapPcbRuleToData((IPCB_Rule)ruleModel, domainModel, dataProvider);
    }

    public void UpdateNativeModel(object pcbRule, IRuleData ruleData)
    {
      PcbIntegrationMapper.MapDataToPcbRule(ruleData, (IPCB_Rule)pcbRule, dataProvider);
    }
  }
}
