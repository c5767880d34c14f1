/*
 * Presents one variant, and one component's variation for that variant, to a properties UI through
 * IVariantsEntity. Initialize stores the component, variant and variant value and derives three
 * availability flags. UpdateValues then rebuilds the parameter adapter lists and the set of other
 * variant names. Each variant setter writes through Repository and sends VariantChangedMessage,
 * and a change raised by any parameter adapter becomes UpdatePropertiesViewMessage.
 * UpdateValuesFromLibrary applies library values to the chosen variants through a dialog.
 */
using System.Windows.Controls;
using Autofac;
using Autofac.Core.Registration;
using Infrastructure.Messaging.Interfaces;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Messages;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.IppIntegration.Messages;
using Melnotro.VariantManager.UI.Controls;
using Melnotro.VariantManager.UI.Messages;
using Melnotro.VariantManager.UI.Views.Variants;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.LibraryComponent;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.UI.Infrastructure.Factories;
using Melnotro.VariantManager.UI.ViewModels.Common;
using Melnotro.VariantManager.UI.ViewModels.Parameters;
using Melnotro.VariantManager.UI.Views;
using Melnotro.VariantManager.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Arguments;


namespace Melnotro.VariantManager.IppIntegration.Adapters;

internal sealed class VariantEntityAdapter : BaseEntityAdapter, IVariantsEntity
{
    private readonly List<IComponentParameter> componentParameters = new List<IComponentParameter>();
    private readonly List<IVariantParameter> variantParameters = new List<IVariantParameter>();

    private readonly IUIService uiService;
    private       bool                                                        isVariantComponentAvailable;
    private       bool                                                        isVariantAvailable;
    private       bool                                                        isComponentAvailable;
    private       IVariant                                          variant;
    private       IVariantValue                                               variantValue;
    private       IVariantComponent                                sourceComponent;
    /// <summary>
    /// Holds the names of every other variant in the document, compared ignoring case; IsNameInUse
    /// reads it and UpdateValues refills it.
    /// </summary>
    private       HashSet<string>                                             existingVariantNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public VariantEntityAdapter(
        ObjectType objectType,
        IVariantManagerDocument document,
        IVariantManagerRepository repository,
        IUIService uiService,
        IMessenger messenger)
        : base(objectType, document, repository, messenger)
    {
        this.uiService = uiService;
    }

    public void Initialize(IVariantComponent component, IVariant sourceVariant, IVariantValue sourceValue)
    {
        // Base Initialize runs first, and the fields are set before UpdateValues so that the
        // rebuild sees the new component and variant.
        Initialize();
        variant = sourceVariant;
        variantValue = sourceValue;
        sourceComponent = component;
        // True only when a variant value exists and is not NotFitted. These three flags are set
        // only here, so UpdateValues does not refresh them.
        isVariantComponentAvailable = variantValue is { VariationKind: not VariationKind.NotFitted };
        isVariantAvailable = variant != null;
        isComponentAvailable = sourceComponent != null;
        UpdateValues();
    }

    public override void UpdateValues()
    {
        // The current variant is left out, so renaming it to its own name or changing only its
        // case is not reported as in use.
        existingVariantNames.Clear();
        foreach (var v in Document.Variants)
        {
            if (v != variant)
            {
                existingVariantNames.Add(v.Name);
            }
        }

        // Handlers are removed before the lists are cleared, so discarded adapters no longer raise
        // property-view updates.
        foreach (var p in componentParameters.OfType<VariantComponentParameterAdapter>())
        {
            p.OnParameterValueChanged -= OnParameterValueChanged;
        }

        variantParameters.Clear();
        componentParameters.Clear();

        if (sourceComponent != null)
        {
            // Duplicate names in the component collapse to their first occurrence, compared
            // ignoring case.
            var originalParameters = GetParametersMap(sourceComponent.Component.Parameters);
            var currentVariant = variantValue as VariantValue;
            var adapterCache = new Dictionary<string, VariantComponentParameterAdapter>();

            foreach (var parameter in originalParameters.Values)
            {
                if (!adapterCache.ContainsKey(parameter.Name) && parameter.CanBeVaried)
                {
                    var parameterValue = currentVariant?.GetParameterByName(parameter.Name);
                    // The adapter takes the shown parameter first and the original second. When
                    // the variant value holds an equal parameter, the component parameter fills
                    // both slots; otherwise the variant's parameter goes first, or null when the
                    // variant has none.
                    var adapter = Equals(parameterValue, parameter)
                        ? new VariantComponentParameterAdapter(
                            Repository,
                            sourceComponent,
                            variant,
                            variantValue,
                            parameter,
                            parameter,
                            Messenger)
                        : new VariantComponentParameterAdapter(
                            Repository,
                            sourceComponent,
                            variant,
                            variantValue,
                            parameterValue,
                            parameter,
                            Messenger);
                    componentParameters.Add(adapter);
                    adapterCache.Add(parameter.Name, adapter);
                    adapter.OnParameterValueChanged += OnParameterValueChanged;
                }
            }

            // For SimpleParameters variations, the variant value's own parameters override the
            // component's. A name already in adapterCache replaces that adapter and keeps its
            // original, and an unknown name gets an adapter with no original. Example: component
            // parameters A, B, C with the variant overriding B give the order A, C, B, because
            // replacements are appended.
            if (currentVariant != null && currentVariant.VariationKind == VariationKind.SimpleParameters)
            {
                foreach (var p in variantValue.Parameters)
                {
                    if (p.CanBeVaried)
                    {
                        // This lookup compares names with exact case, unlike GetParametersMap.
                        if (adapterCache.ContainsKey(p.Name))
                        {
                            var adapter = adapterCache[p.Name];
                            componentParameters.Remove(adapter);
                            adapter.OnParameterValueChanged -= OnParameterValueChanged;
                            var replacement = new VariantComponentParameterAdapter(
                                Repository,
                                sourceComponent,
                                variant,
                                variantValue,
                                p,
                                adapter.GetOriginalParameter(),
                                Messenger);
                            componentParameters.Add(replacement);
                            replacement.OnParameterValueChanged += OnParameterValueChanged;
                        }
                        else
                        {
                            var added = new VariantComponentParameterAdapter(
                                Repository,
                                sourceComponent,
                                variant,
                                variantValue,
                                p,
                                null,
                                Messenger);
                            componentParameters.Add(added);
                            added.OnParameterValueChanged += OnParameterValueChanged;
                        }
                    }
                }
            }
        }

        // Variant-level parameters get their own adapters, and their change events trigger the
        // same property-view refresh.
        if (variant != null)
        {
            foreach (var p in variant.Parameters)
            {
                var a = new VariantParameterAdapter(Repository, variant, p);
                variantParameters.Add(a);
                a.OnParameterChanged += OnParameterValueChanged;
            }
        }

        // Runs after the lists are rebuilt, so the base refresh sees the new parameters.
        base.UpdateValues();
    }
    
    private void OnParameterValueChanged(object sender, EventArgs e)
    {
        Messenger.Send(new UpdatePropertiesViewMessage(this));
    }

    private Dictionary<string, IParameter> GetParametersMap(IReadOnlyCollection<IParameter> parameters)
    {
        var result = new Dictionary<string, IParameter>(StringComparer.OrdinalIgnoreCase);

        foreach (var p in parameters)
        {
            // The first occurrence wins: a later "value" that follows "Value" is dropped.
            if (!result.ContainsKey(p.Name))
            {
                result.Add(p.Name, p);
            }
        }

        return result;
    }

    #region Variant properties

    public string GetVariantName()
    {
        return variant?.Name;
    }

    public void SetVariantName(string value)
    {
        if (variant == null)
        {
            return;
        }

        // Each variant setter does nothing when there is no variant; after the repository change
        // it sends VariantChangedMessage so that listeners refresh.
        Repository.RenameVariant(variant, value);
        Messenger.Send(new VariantChangedMessage(this, variant));
    }

    public bool GetOverwriteSchematicSymbol()
    {
        // Without a variant, the overwrite flags read as true and the allow flags below read as
        // false.
        return variant?.OverwriteSchematicSymbol ?? true;
    }

    public void SetOverwriteSchematicSymbol(bool value)
    {
        if (variant == null)
        {
            return;
        }

        Repository.SetOverwriteSchematicSymbolForVariant(variant, value);
        Messenger.Send(new VariantChangedMessage(this, variant));
    }

    public bool GetOverwritePcbFootprint()
    {
        return variant?.OverwritePcbFootprint ?? true;
    }

    public void SetOverwritePcbFootprint(bool value)
    {
        if (variant == null)
        {
            return;
        }

        Repository.SetOverwritePcbFootprintForVariant(variant, value);
        Messenger.Send(new VariantChangedMessage(this, variant));
    }
    
    public bool GetAllowForFabricationOutputs()
    {
        return variant?.AllowForFabricationOutputs ?? false;
    }

    public void SetAllowForFabricationOutputs(bool value)
    {
        if (variant == null)
        {
            return;
        }

        Repository.SetAllowForFabricationOutputsForVariant(variant, value);
        Messenger.Send(new VariantChangedMessage(this, variant));
    }
    
    public bool IsPasteMaskForVariantsAvailable()
    {
        return Repository.GetIsPasteMaskForVariantsAvailable();
    }
    
    public bool GetAllowForPasteMask()
    {
        return variant?.AllowForPasteMask ?? false;
    }

    public void SetAllowForPasteMask(bool value)
    {
        if (variant == null)
        {
            return;
        }

        Repository.SetAllowForPasteMaskForVariant(variant, value);
        Messenger.Send(new VariantChangedMessage(this, variant));
    }

    #endregion

    public int GetComponentParametersCount()
    {
        return componentParameters.Count;
    }

    public IComponentParameter GetComponentParameter(int index)
    {
        // An index out of range returns null instead of throwing; GetVariantParameter behaves the
        // same way.
        if (index >= 0 && componentParameters.Count > index)
        {
            return componentParameters[index];
        }

        return null;
    }

    public int GetVariantParametersCount()
    {
        return variantParameters.Count;
    }

    public IVariantParameter GetVariantParameter(int index)
    {
        if (index >= 0 && variantParameters.Count > index)
        {
            return variantParameters[index];
        }

        return null;
    }

    public string GetComponentName()
    {
        return sourceComponent?.Name;
    }

    public void AddVariantParameter()
    {
        Repository.AddVariantParameter(Document, variant);
        Messenger.Send(new UpdatePropertiesViewMessage(this));
    }

    public void DeleteVariantParameters(IVariantParameter[] deleteVariantParameters)
    {
        // Each item must be a VariantParameterAdapter, because the cast throws
        // InvalidCastException for any other implementation.
        var deleteParameters = deleteVariantParameters
            .Select(variantParameter => ((VariantParameterAdapter)variantParameter).DataModel)
            .ToArray();

        Repository.DeleteVariantParameters(Document, variant, deleteParameters);
        // The message makes the properties view rebuild its list; the lists held here are rebuilt
        // by UpdateValues.
        Messenger.Send(new UpdatePropertiesViewMessage(this));
    }

    public bool IsNameInUse(string newName)
    {
        // Example: with variants Main and Alt and Main current, "alt" is in use while "MAIN" is
        // not.
        return existingVariantNames.Contains(newName);
    }

    public bool GetIsInNotFittedState()
    {
        return variantValue is
        {
            VariationKind: VariationKind.NotFitted
        };
    }

    public void ShowQuickReport(object dataSource)
    {
        // A dataSource that is not a DataGrid is passed on as null; when the factory yields no
        // source, nothing is shown.
        var reportSource = QuickReportFactory.GetReportSource(dataSource as DataGrid);
        if (reportSource == null)
        {
            return;
        }

        Repository.ShowQuickReport(reportSource);
    }

    public void ExportSelectedParameters(IComponentParameter[] parameters)
    {
        var parametersNames = new List<SaveVariantArg>();
        foreach (var i in parameters)
        {
            // Each export entry carries the parameter name, its original value as Value, and the
            // current value as the only item of Values.
            parametersNames.Add(new SaveVariantArg
            {
                Name = i.GetState_Name(),
                Value = i.GetState_OriginalValue(),
                Values = new List<string>
                {
                    i.GetState_Value()
                }
            });
        }

        var variantsNames = new List<string>();
        // The variant list holds the current variant's name, or is empty when there is no variant.
        if (variant != null)
        {
            variantsNames.Add(variant.Name);
        }

        Repository.SaveParametersToTxt(parametersNames.ToArray(), variantsNames.ToArray());
    }

    public void UpdateValuesFromLibrary()
    {
        if (sourceComponent == null)
        {
            return;
        }

        var info = Repository.ShowComponentSearch(sourceComponent);
        // A null result means the search produced no component: nothing changes and no message is
        // sent.
        if (info == null)
        {
            return;
        }

        var viewModel = new UpdateVariantsParametersViewModel(Repository, Messenger);
        viewModel.Initialize(sourceComponent);
        // The current variant is offered pre-checked only when it exists and its value is not
        // NotFitted.
        if (variant != null && isVariantComponentAvailable)
        {
            var variantItem = new VariantSelectorItemViewModel(Document, variant, Repository, Messenger);
            variantItem.IsChecked = true;
            viewModel.AddVariants(variantItem);
        }

        viewModel.GetParamsByComponentInfo(info);

        var messageBoxResult = uiService.ShowDialog(() => new UpdateVariantsParametersDialog(viewModel));
        // When the dialog is cancelled or returns no result, no values change, but the
        // ComponentVariationChangedMessage at the end is still sent.
        if (messageBoxResult ?? false)
        {
            // The HashSet drops a variant returned more than once, so each variant is updated only
            // once.
            var affectedVariants = new HashSet<IVariant>(viewModel.GetAffectedVariants());
            var affectedParameters = viewModel.GetAffectedParameters();

            foreach (var affectedVariant in affectedVariants)
            {
                if (!sourceComponent.VariantToPartMapping.ContainsKey(affectedVariant))
                {
                    // A variant with no mapping gets an alternate fitted part first; the indexer
                    // below relies on this call adding the mapping entry.
                    Repository.CreateAlternateFittedPart(sourceComponent, affectedVariant);
                }

                var affectedValue = sourceComponent.VariantToPartMapping[affectedVariant];
                if (affectedValue.VariationKind == VariationKind.NotFitted)
                {
                    // NotFitted variants are skipped; the remaining variants are still updated.
                    continue;
                }

                foreach (var affectedParameter in affectedParameters)

                {
                    var comParam = sourceComponent.Component.GetParameterByName(affectedParameter.Key);
                    // A parameter missing from the variant value is skipped rather than added.
                    var varParam = affectedValue.GetParameterByName(affectedParameter.Key);

                    if (varParam != null)
                    {
                        // varParam is passed by ref, so the repository may replace it with another
                        // instance.
                        Repository.SetParameterValue(comParam, affectedValue, ref varParam, affectedParameter.Value);
                    }
                }
            }
        }

        // variantValue still holds the current variant's value.
        Messenger.Send(new ComponentVariationChangedMessage(this, sourceComponent, variant, variantValue));
    }

    public bool GetIsVariantComponentAvailable()
    {
        // These flags reflect the most recent Initialize call.
        return isVariantComponentAvailable;
    }

    public bool GetIsComponentAvailable()
    {
        return isComponentAvailable;
    }

    public bool GetIsVariantAvailable()
    {
        return isVariantAvailable;
    }
}
