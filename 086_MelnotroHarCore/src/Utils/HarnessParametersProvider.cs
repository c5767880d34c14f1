/*
 * Supplies parameters from a harness project, one harness document and optionally a schematic
 * label to formula evaluation; each Fill method passes name, value and a level number to the
 * consumer. Every value sent through CollectParameter is also recorded in allParameters, which the
 * special-strings step reads. Project values are kept in ProjectParameters for the fallback used
 * by document parameters. Both dictionaries ignore case and fill only as Fill methods run, so
 * project parameters must come before document ones, and special strings see only what was
 * collected before them.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Interfaces.Core.Harness;
using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects;
using SchDataModel = Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.Layer2Base.Utils.SpecialStrings;
using RT_ProductFeatureInterfaces;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Har.Core.Utils;

public class HarnessParametersProvider : IParametersProvider
{
  /// <summary>
  /// Read once when the type is initialized, and shared by all instances and subclasses.
  /// </summary>
  protected static readonly bool ShowRecursiveParameters = 
    IoCProvider.Resolve<ISchematicFeatures>().ShowRecursiveParametersInIPP();

  private readonly SchDataModel.SchGraphicalObject schGraphicalObject;
  private readonly IHarnessProjectOptions harnessProjectOptions;

  public bool IsHierarchical => false;

  protected HarnessDocument HarnessDocument { get; }

  protected IHarnessProject HarnessProject { get; }

  protected Dictionary<string, string> ProjectParameters { get; } = new(StringComparer.OrdinalIgnoreCase);

  private readonly Dictionary<string, string> allParameters = new(StringComparer.OrdinalIgnoreCase);

  public HarnessParametersProvider(SchDataModel.SchGraphicalObject schGraphicalObject,
    HarnessDocument harnessDocument,
    IHarnessProject harnessProject,
    IHarnessProjectOptions harnessProjectOptions)
  {
    this.schGraphicalObject = schGraphicalObject;
    HarnessDocument = harnessDocument;
    HarnessProject = harnessProject;
    this.harnessProjectOptions = harnessProjectOptions;
  }

  public void FillProjectParameters(Action<string, string, int> parametersConsumer)
  {
    if (harnessProjectOptions == null)
    {
      return;
    }

    // Plain parameters go first, then managed ones; a managed parameter with the same name
    // overwrites the stored project value, though the consumer receives both.
    foreach (var parameter in harnessProjectOptions.Parameters)
    {
      CollectParameter(parametersConsumer, parameter.Key, parameter.Value, 0);
      ProjectParameters[parameter.Key] = parameter.Value;
    }

    foreach (var parameter in harnessProjectOptions.ManagedParameters)
    {
      CollectParameter(parametersConsumer, parameter.Key, parameter.Value, 0);
      ProjectParameters[parameter.Key] = parameter.Value;
    }
  }

  public void FillHierarchyParameters(Action<string, string, int> parametersConsumer)
  {
    // Harness isn't supported.
  }

  public virtual void FillDocumentParameters(Action<string, string, int> parametersConsumer)
  {
    foreach (var documentParameter in HarnessDocument.Parameters)
    {
      // A special override by name and file paths wins; otherwise only parameters whose data
      // object is owned by a schematic parameter are reported, using the display override when one
      // is set.
      if (SpecialDocumentParameters.TryGetParameterOverrideValue(documentParameter.Name,
        HarnessDocument.FilePath,
        HarnessProject.ProjectFilePath,
        out var overrideValue))
      {
        CollectParameter(
          parametersConsumer, documentParameter.Name, overrideValue, 2);
      }
      else
      {
        if (documentParameter.DataObject.GetOwner() is not SCHInterfaces.ISchParameter schemaParameter)
        {
          continue;
        }

        var parameterValue = schemaParameter.GetState_IsDisplayStringOverridden()
          ? schemaParameter.GetState_OverrideDisplayString()
          : schemaParameter.GetState_Text();

        if (ShowRecursiveParameters)
        {
          // Empty or asterisk values fall back to a same-named project value, if
          // FillProjectParameters stored one.
          if (string.IsNullOrEmpty(parameterValue) || parameterValue.IsAsterisk())
          {
            if (ProjectParameters.TryGetValue(documentParameter.Name, out var projectParameterValue))
            {
              parameterValue = projectParameterValue;
            }
          }
        }

        CollectParameter(
          parametersConsumer,
          documentParameter.Name,
          parameterValue,
          2);
      }
    }
  }

  public void FillVariantParameters(Action<string, string, int> parametersConsumer)
  {
    // Variant isn't supported.
  }

  public virtual void FillObjectParameters(Action<string, string, int> parametersConsumer)
  {
    // Only labels contribute object parameters; any other object, or none, yields nothing here.
    if (schGraphicalObject is not SchDataModel.SchLabel label)
    {
      return;
    }

    var ownerContainers = new Stack<SCHInterfaces.IBasicContainer>();

    // A parameter object is not searched itself, only its owners.
    if (label is not SchDataModel.SchParameter)
    {
      ownerContainers.Push(label);
    }

    // Walks up through Container, or OriginalContainer when Container is null, stopping at the
    // owning document or the top.
    for (var ownerContainer = GetOwnerContainer(label);
      ownerContainer != null && ownerContainer is not SCHInterfaces.ISchDocument;
      ownerContainer = GetOwnerContainer(ownerContainer))
    {
      ownerContainers.Push(ownerContainer);
    }

    // The stack reverses the walk, so the outermost owner is emitted first and the label last;
    // e.g. for a label inside a component, parameters found under the component come before those
    // under the label.
    while (ownerContainers.Count != 0)
    {
      var container = ownerContainers.Pop();

      foreach (var parameter in SchDataModel.Iterator.SchIterator.GetObjects<SCHInterfaces.ISchParameter>(
        container, TLookupDepth.eLookInsideChildren, TObjectId.eParameter))
      {
        CollectParameter(
          parametersConsumer, parameter.GetState_Name(), parameter.GetState_Text(), 5);
      }
    }

    // Emitted after all container parameters, under a fixed name at level 5.
    CollectParameter(
      parametersConsumer, "CurrentFootprint", label.GetOwnerComponentCurrentFootprint(), 5);
  }

  public void FillScriptFormula(string value, Action<string, string, int> parametersConsumer)
  {
    CollectParameter(parametersConsumer, "CalculateFormula", value, 6);
  }

  public void FillSpecialStringsParameters(Action<string, string, int> parametersConsumer)
  {
    var parameters = ParameterUtils.CollectSpecialStringsParameters(
      HarnessProject, HarnessDocument, allParameters);

    // These results go straight to the consumer and are not added to allParameters.
    foreach (var parameter in parameters)
    {
      parametersConsumer.Invoke(parameter.Key, parameter.Value, 4);
    }
  }

  public virtual void FillAdditionalParameters(Action<string, string, int> parametersCollector)
  {
    // Write here additional source of parameters.
  }

  public virtual void ApplyResults(
    IReadOnlyDictionary<string, string> calculatedParameters)
  {
    // Write here logic if you need to apply calculated parameters.
  }

  public void HandleParameterProcessed(string parameterName)
  {
    // Do nothing.
  }

  protected void CollectParameter(
    Action<string, string, int> parametersConsumer, string parameterName, string parameterValue, int level)
  {
    // A later value for the same name, in any case, replaces the earlier one in allParameters.
    parametersConsumer.Invoke(parameterName, parameterValue, level);
    allParameters[parameterName] = parameterValue;
  }

  private static SCHInterfaces.IBasicContainer GetOwnerContainer(SCHInterfaces.IBasicContainer container)
  {
    return container.GetState_Container() ?? container.GetState_OriginalContainer();
  }
}
