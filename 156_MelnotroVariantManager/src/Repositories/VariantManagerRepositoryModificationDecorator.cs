/*
 * Wraps another repository and forwards each member to it except BeginLoading and EndLoading. On
 * top of that, after calls that change project data, it sends a DocumentModifiedMessage so
 * listeners can track whether the document is dirty. Most mutating calls send it from a finally
 * block, so it goes out whether the inner call succeeds, returns false or throws. Lookups,
 * navigation, reports, exports and some creation helpers pass through without it. SaveToProject
 * clears the flag, and BeginLoading and EndLoading bracket a load by clearing it and then setting
 * it from the wrapped repository's import result.
 */
using Melnotro.VariantManager.Contracts.Arguments;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.LibraryComponent;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Loading;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Reporting;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.UI.Messages;
using Infrastructure.Messaging.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Melnotro.VariantManager.Repositories;

internal class VariantManagerRepositoryModificationDecorator : IVariantManagerRepository
{
  /// <summary>
  /// This messenger carries DocumentModifiedMessage. It must not be null, because
  /// SetDocumentModified calls Send on it without a check.
  /// </summary>
  private readonly IMessenger messenger;

  /// <summary>
  /// The inner repository does the actual work, and every forwarded call goes to it. Being
  /// readonly, it cannot be replaced after construction.
  /// </summary>
  private readonly IVariantManagerRepository repository;

  public VariantManagerRepositoryModificationDecorator(IVariantManagerRepository repository, IMessenger messenger)
  {
    this.messenger = messenger;
    this.repository = repository;
  }

  /// <summary>
  /// Initialisation sends no modified message, so setting up the repository leaves the dirty state
  /// untouched.
  /// </summary>
  public void Initialize(object sourceProject, object sourceServerDoc)
    => repository.Initialize(sourceProject, sourceServerDoc);

  /// <summary>
  /// Predefined values and options are read from the inner repository on each access rather than
  /// cached here.
  /// </summary>
  public IVariantValue AlternateVariantValue => repository.AlternateVariantValue;

  public IVariantValue NotFittedVariantValue => repository.NotFittedVariantValue;

  public IVariantValue FittedVariantValue => repository.FittedVariantValue;

  public IOption FittedOption => repository.FittedOption;

  public IOption CustomOption => repository.CustomOption;

  /// <summary>
  /// Loading itself is not reported. The dirty state around a load is handled by BeginLoading and
  /// EndLoading.
  /// </summary>
  public Task LoadData(IVariantManagerDocument document)
    => repository.LoadData(document);

  public Task<IReadOnlyCollection<IGroupType>> GetGroupTypes(IVariantManagerDocument document)
    => repository.GetGroupTypes(document);

  public IReadOnlyCollection<IGroup> GetGroups(IVariantManagerDocument document)
    => repository.GetGroups(document);

  public IReadOnlyCollection<IVariant> GetVariants(IVariantManagerDocument document)
    => repository.GetVariants(document);

  public Task<IReadOnlyCollection<IVariantComponent>> GetComponents(IVariantManagerDocument document)
    => repository.GetComponents(document);

  /// <summary>
  /// Because of the finally block, the message is sent even when the rename fails. If the inner
  /// call returns false, listeners still receive isModified = true, and if it throws, the message
  /// goes out before the exception propagates.
  /// </summary>
  public bool RenameGroup(IVariantManagerDocument document, IGroup group, string newName)
  {
    try
    {
      return repository.RenameGroup(document, group, newName);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public bool DeleteGroup(IVariantManagerDocument document, IGroup group)
  {
    try
    {
      return repository.DeleteGroup(document, group);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public IGroup AddGroup(IVariantManagerDocument document, IGroup group)
  {
    try
    {
      return repository.AddGroup(document, group);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  /// <summary>
  /// Option edits are reported the same way as group edits.
  /// </summary>
  public bool RenameOption(IGroup group, IOption option, string newName)
  {
    try
    {
      return repository.RenameOption(group, option, newName);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  /// <summary>
  /// Lookups like this one change nothing and send nothing.
  /// </summary>
  public IGroup GetGroupByName(IVariantManagerDocument document, string value)
    => repository.GetGroupByName(document, value);

  public IOption AddOption(IGroup groupModel, string name, GroupVariationKind variationKind)
  {
    try
    {
      return repository.AddOption(groupModel, name, variationKind);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public IOption GetOptionByName(IGroup group, string value)
    => repository.GetOptionByName(group, value);

  public bool DeleteOption(IGroup groupModel, IOption option)
  {
    try
    {
      return repository.DeleteOption(groupModel, option);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public IReadOnlyCollection<IOption> GetPredefinedOptions()
    => repository.GetPredefinedOptions();

  public IReadOnlyCollection<IVariantValue> GetPartsOptions()
    => repository.GetPartsOptions();

  /// <summary>
  /// Void mutators follow the same pattern, sending the message after the inner call either
  /// completes or fails.
  /// </summary>
  public void SetOptionVariantForComponent(IGroupComponent component, IOption option, IVariantValue value)
  {
    try
    {
      repository.SetOptionVariantForComponent(component, option, value);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public IVariantValue GetOptionVariantForComponent(IGroupComponent component, IOption option)
    => repository.GetOptionVariantForComponent(component, option);

  public void NavigateToComponent(IComponent component)
    => repository.NavigateToComponent(component);

  public void NavigateToExplorer(IComponent component)
    => repository.NavigateToExplorer(component);

  /// <summary>
  /// ReplacePart is reported as a change, while ClonePart below is forwarded without any message.
  /// </summary>
  public IVariantValue ReplacePart(IComponent sourceComponent, IVariantValue variantValue, bool checkPinCompatibility = false)
  {
    try
    {
      return repository.ReplacePart(sourceComponent, variantValue, checkPinCompatibility);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public IVariantValue ClonePart(IComponent sourceComponent, IVariantValue variantValue)
    => repository.ClonePart(sourceComponent, variantValue);

  public IVariant GetVariantByName(IVariantManagerDocument document, string value)
    => repository.GetVariantByName(document, value);

  public bool DeleteVariant(IVariantManagerDocument document, IVariant variant)
  {
    try
    {
      return repository.DeleteVariant(document, variant);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public bool RenameVariant(IVariant variant, string value)
  {
    try
    {
      return repository.RenameVariant(variant, value);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  /// <summary>
  /// Adding or cloning a variant marks the document modified whether or not a variant is returned.
  /// </summary>
  public IVariant AddVariant(IVariantManagerDocument document, string value)
  {
    try
    {
      return repository.AddVariant(document, value);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public IVariant CloneVariant(IVariantManagerDocument document, IVariant sourceVariant, string newName)
  {
    try
    {
      return repository.CloneVariant(document, sourceVariant, newName);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public IComparer<object> GetGroupComparer()
    => repository.GetGroupComparer();

  public void SetVariantForComponent(IVariantComponent component, IVariant variant, IVariantValue value)
  {
    try
    {
      repository.SetVariantForComponent(component, variant, value);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public Task UpdateState(IVariantManagerDocument document)
    => repository.UpdateState(document);

  /// <summary>
  /// Unlike the other mutators, this one has no finally. The document is marked modified only when
  /// the inner call returns true, and an exception from it sends no message.
  /// </summary>
  public bool ShowDrawingStyles()
  {
    bool success = repository.ShowDrawingStyles();
    if (success)
      this.SetDocumentModified();
    return success;
  }

  /// <summary>
  /// Reports and text exports only read data, so they pass through without marking the document.
  /// </summary>
  public void ShowReport(IVariantManagerDocument document, IReadOnlyCollection<IVariant> variants, bool showOnlyVaried)
    => repository.ShowReport(document, variants, showOnlyVaried);

  public IReadOnlyCollection<IParameter> GetProjectParameters(IVariantManagerDocument document)
    => repository.GetProjectParameters(document);

  public void SaveComponentsToTxt(SaveVariantArg[] variantArgs, string[] variantNames)
    => repository.SaveComponentsToTxt(variantArgs, variantNames);

  public void SaveParametersToTxt(SaveVariantArg[] variantArgs, string[] variantNames)
    => repository.SaveParametersToTxt(variantArgs, variantNames);

  public bool HasComponentVariations(IVariantManagerDocument document, IVariant variant)
    => repository.HasComponentVariations(document, variant);

  public IVariant GetOriginalBaseVariant(IVariantManagerDocument document)
    => repository.GetOriginalBaseVariant(document);

  public void ShowQuickReport(IQuickReportSource source)
    => repository.ShowQuickReport(source);

  /// <summary>
  /// Renaming, adding and deleting a variant's parameters are each reported after the inner call.
  /// </summary>
  public void RenameVariantParameter(IVariant variant, IParameter parameter, string newName)
  {
    try
    {
      repository.RenameVariantParameter(variant, parameter, newName);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  /// <summary>
  /// Both SetParameterValue overloads are reported as changes. In the ref overload below, a
  /// parameter the inner repository assigns reaches the caller's variable.
  /// </summary>
  public void SetParameterValue(IParameter parameter, object value)
  {
    try
    {
      repository.SetParameterValue(parameter, value);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public IParameter AddVariantParameter(IVariantManagerDocument document, IVariant variant)
  {
    try
    {
      return repository.AddVariantParameter(document, variant);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public void DeleteVariantParameters(IVariantManagerDocument document, IVariant variant, IParameter[] parameters)
  {
    try
    {
      repository.DeleteVariantParameters(document, variant, parameters);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public void SetParameterValue(IParameter originalParameter, IVariantValue variantValue, ref IParameter parameter, object value)
  {
    try
    {
      repository.SetParameterValue(originalParameter, variantValue, ref parameter, value);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  /// <summary>
  /// There is no try/finally here. On success, isModified = false is sent. If the save throws, that
  /// message is never sent and the last modified state stands.
  /// </summary>
  public void SaveToProject(IVariantManagerDocument document)
  {
    repository.SaveToProject(document);
    this.SetDocumentModified(false);
  }

  public void SaveToFile(IVariantManagerDocument document, string fileName)
    => repository.SaveToFile(document, fileName);

  /// <summary>
  /// Importing is not reported here. Its effect on the flag is applied by EndLoading, which reads
  /// WasDataModifiedOnImport.
  /// </summary>
  public IGroupSelectedOptionMap ImportFromProject(IVariantManagerDocument document)
    => repository.ImportFromProject(document);

  public bool WasDataModifiedOnImport
    => repository.WasDataModifiedOnImport;

  /// <summary>
  /// Creating an alternate fitted part is forwarded without a message, even though it returns a new
  /// value.
  /// </summary>
  public IVariantValue CreateAlternateFittedPart(IVariantComponent component, IVariant variant)
    => repository.CreateAlternateFittedPart(component, variant);

  public IParameter GetParameterByName(IVariantValue variantValue, string parameterName)
    => repository.GetParameterByName(variantValue, parameterName);

  public HashSet<string> GetParameterEntities(IComponent component, IParameter parameter)
    => repository.GetParameterEntities(component, parameter);

  public void ShowProperties(bool forceFocus)
    => repository.ShowProperties(forceFocus);

  /// <summary>
  /// The per-variant option, overwrite, fabrication and paste-mask settings are each reported as
  /// changes.
  /// </summary>
  public void SetOptionForVariantComponent(IVariantComponent component, IVariant variant, IOption option)
  {
    try
    {
      repository.SetOptionForVariantComponent(component, variant, option);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public void SetOverwriteSchematicSymbolForVariant(IVariant variant, bool value)
  {
    try
    {
      repository.SetOverwriteSchematicSymbolForVariant(variant, value);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public void SetOverwritePcbFootprintForVariant(IVariant variant, bool value)
  {
    try
    {
      repository.SetOverwritePcbFootprintForVariant(variant, value);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public void SetAllowForFabricationOutputsForVariant(IVariant variant, bool value)
  {
    try
    {
      repository.SetAllowForFabricationOutputsForVariant(variant, value);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public void SetAllowForPasteMaskForVariant(IVariant variant, bool value)
  {
    try
    {
      repository.SetAllowForPasteMaskForVariant(variant, value);
    }
    finally
    {
      this.SetDocumentModified();
    }
  }

  public bool GetIsPasteMaskForVariantsAvailable()
    => repository.GetIsPasteMaskForVariantsAvailable();

  public void ReportAnalytic(IVariantManagerDocument document)
    => repository.ReportAnalytic(document);

  /// <summary>
  /// The repo argument is forwarded as given, so the inner repository receives whatever the caller
  /// passes, which need not be this decorator.
  /// </summary>
  public IComponentParameter CreateComponentParameter(IVariantManagerRepository repo, IVariantComponent component, IVariant sourceVariant, IVariantValue variantValue, IParameter parameter, IParameter originalParameter)
    => repository.CreateComponentParameter(repo, component, sourceVariant, variantValue, parameter, originalParameter);

  public ILibraryComponentInfo ShowComponentSearch(IVariantComponent selectedComponent)
    => repository.ShowComponentSearch(selectedComponent);

  public Dictionary<string, string> GetParametersFromComponentInfo(ILibraryComponentInfo componentInfo)
    => repository.GetParametersFromComponentInfo(componentInfo);

  public bool IsVariantsStatesChanged(IVariantManagerDocument document)
    => repository.IsVariantsStatesChanged(document);

  public bool HasComponentConflicts()
    => repository.HasComponentConflicts();

  public IConflictedComponent GetComponentVariationDifference(IVariantComponent component)
    => repository.GetComponentVariationDifference(component);

  public void AddComponentVariationDifference(IConflictedComponent componentConflict)
    => repository.AddComponentVariationDifference(componentConflict);

  /// <summary>
  /// Resolving component conflicts is forwarded without a modified message.
  /// </summary>
  public void MarkDifferencesAsResolved()
    => repository.MarkDifferencesAsResolved();

  public void SetComponentVariationDifferenceAsResolved(IConflictedComponent componentConflict)
    => repository.SetComponentVariationDifferenceAsResolved(componentConflict);

  /// <summary>
  /// This method only sends isModified = false and forwards nothing to the inner repository. It
  /// pairs with EndLoading: this one resets the flag, and that one sets the final value.
  /// </summary>
  public void BeginLoading()
  {
    this.SetDocumentModified(false);
  }

  public void EndLoading()
  {
    // The flag is set to the inner repository's WasDataModifiedOnImport. For example, if the
    // import changed data, true is sent and the freshly loaded document shows as modified;
    // otherwise false is sent.
    this.SetDocumentModified(WasDataModifiedOnImport);
  }

  /// <summary>
  /// isModified defaults to true, so the mutators call this without arguments. The compiler fills
  /// methodName with the calling member's name.
  /// </summary>
  private void SetDocumentModified(bool isModified = true, [CallerMemberName] string methodName = null)
  {
    // A new message is created on each call with this decorator as sender, so listeners receive
    // every change, including repeated ones.
    this.messenger.Send(new DocumentModifiedMessage(this, isModified));
  }
}
