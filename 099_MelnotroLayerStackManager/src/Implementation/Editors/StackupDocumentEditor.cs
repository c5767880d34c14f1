/*
 * Loads stackup document data into its document inside one editor transaction, works out which
 * features the document should carry, and builds template copies with fresh identifiers. Template
 * loading either deserializes a resource or takes data directly, passes it through
 * InstantiateDocumentTemplate, and then follows the same LoadDocumentData path as plain data. That
 * path syncs features and type extensions, loads the stackup model, fills in default or upgraded
 * features, and publishes the result to the feature set manager. PostProcessDataChanges refreshes
 * the revision after ordinary edits, but not while new document data is loading. The sub-editor
 * accessors return null for read-only documents.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Transactions;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.IO;
using Melnotro.Infrastructure.Mapping;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Component.Configuration;
using Config = Melnotro.LayerStackManager.Implementation.Document.Configuration.Config;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.Implementation.Document;
using Melnotro.LayerStackManager.Implementation.Document.Configuration;
using Melnotro.LayerStackManager.Services;
using TypeExtensionMetadata = Melnotro.ExtensibleLibraries.Service.TypeExtensionMetadata;

namespace Melnotro.LayerStackManager.Implementation.Editors;

internal class StackupDocumentEditor : StackupEntityEditorBase, IStackupDocumentEditorInternal
{
    public StackupDocumentEditor(StackupDocument document)
        : base(document)
    {
        // The mapper is resolved once from the document container, built from
        // Config.DocumentDataMapping, and reused for every template copy and type-extension update
        // below.
        var mapperProvider = Document.DocumentContainer.Resolve<IMapperProvider>();
        DataMapper = mapperProvider.GetMapper(Config.DocumentDataMapping);
    }

    public bool IsReadOnly => Document.IsReadOnly;
    private StackupDocument Document => (StackupDocument)base.Document;
    private ILayerStackManagerComponent LsmComponent => Document.LsmComponent;
    private IMapper DataMapper { get; }

    /// <summary>
    /// Each accessor gives null when the document is read-only and also when DocumentServices is
    /// null, so callers must check for null before using an editor.
    /// </summary>
    public IStackupEditorInternal StackupEditor => IsReadOnly ? null : DocumentServices?.StackupEditor;
    public ILayerStackEditorInternal StackEditor => IsReadOnly ? null : DocumentServices?.LayerStackEditor;
    public ILayerEditorInternal LayerEditor => IsReadOnly ? null : DocumentServices?.LayerEditor;
    public IViaSpanEditorInternal ViaSpanEditor => IsReadOnly ? null : DocumentServices?.ViaSpanEditor;
    public IDrillSpanEditorInternal DrillSpanEditor => IsReadOnly ? null : DocumentServices?.DrillSpanEditor;
    public IImpedanceProfileEditorInternal ImpedanceProfileEditor => IsReadOnly ? null : DocumentServices?.ImpedanceProfileEditor;
    public ITransmissionLineEditorInternal TransmissionLineEditor => IsReadOnly ? null : DocumentServices?.TransmissionLineEditor;
    public IBoardEditor BoardEditor => IsReadOnly ? null : DocumentServices?.BoardEditor;

    /// <summary>
    /// Hides the base method and delegates to the data source, so the scope carries the given
    /// context (here an UpdateDocumentSource) and transaction option.
    /// </summary>
    protected new DocumentEditorScope BeginDocumentEditorScope(object context = null, TransactionScopeOption scopeOption = TransactionScopeOption.Required)
    {
        return Document.DataSource.BeginDocumentEditorScope(context, scopeOption);
    }

    public void LoadDocumentTemplate(Uri documentTemplateUri, bool isNewDocument = false)
    {
        // The serializer's second output is discarded; only the document data is used.
        StackupDocumentData templateDocument =
            LsmComponent.GetDocumentDataSerializer()
                .Deserialize(ResourceUriHelper.GetResourceStream(documentTemplateUri), out _);
        // Goes through the template overload so the loaded data gets new ids instead of the
        // template's own.
        LoadDocumentTemplate(templateDocument, isNewDocument);
    }

    public void LoadDocumentTemplate(IStackupDocumentData documentTemplate, bool isNewDocument = false)
    {
        // Instantiating first gives each load of the same template its own document, stack, layer
        // and span ids.
        IStackupDocumentData documentData = InstantiateDocumentTemplate(documentTemplate);
        LoadDocumentData(documentData, isNewDocument, UpdateDocumentSource.LoadTemplate);
    }

    public void LoadDocumentData(IStackupDocumentData stackupDocument, bool isNewDocument = false, UpdateDocumentSource updateDocumentSource = UpdateDocumentSource.UserEdit)
    {
        // The loading scope wraps both the editor transaction and the later change reset, so
        // PostProcessDataChanges can tell load work from user edits through
        // Document.IsLoadingNewDocumentData.
        using (Document.LoadingNewDocumentDataScopeManager.NewScope())
        {
            // RequiresNew runs the load in its own transaction, separate from any ambient one, so
            // it commits or fails on its own.
            using (DocumentEditorScope editorScope = BeginDocumentEditorScope(updateDocumentSource, TransactionScopeOption.RequiresNew))
            {
                // Only a new document takes its revision from the incoming data; otherwise the
                // context's current revision is left as it is.
                if (isNewDocument)
                {
                    editorScope.DocumentDataContext.RevisionDate = stackupDocument.RevisionDate;
                    editorScope.DocumentDataContext.RevisionId = stackupDocument.RevisionId;

                    // A missing date (default DateTime) or id (Guid.Empty) is replaced, so a new
                    // document always ends up with a real revision.
                    if (editorScope.DocumentDataContext.RevisionDate == default)
                        editorScope.DocumentDataContext.RevisionDate = DateTime.UtcNow;

                    if (editorScope.DocumentDataContext.RevisionId == default)
                        editorScope.DocumentDataContext.RevisionId = Guid.NewGuid();
                }

                // The context's feature set is synced to the incoming features, keyed by Id.
                editorScope.DocumentDataContext.FeatureSet.SynchronizeWith(stackupDocument.FeatureSet.ToDictionary(fd => fd.Id));
                // Only forward callbacks are given: an unknown id creates a TypeExtensionMetadata
                // with that id, and an existing one is refreshed through the mapper.
                editorScope.DocumentDataContext.TypeExtensions.SynchronizeWith(
                    source: stackupDocument.LayerTypeExtensions.ToDictionary(te => te.Id),
                    comparisonFunc: (src, dst) => src.Id == dst.Id,
                    forwardCreateFunc: src => new TypeExtensionMetadata(src.Id),
                    forwardUpdateFunc: (src, dst) => DataMapper.Map(src, dst),
                    reverseDeleteFunc: null, reverseCreateFunc: null, reverseUpdateFunc: null);


                // The stackup is loaded before the defaults below, because the switch reads the
                // loaded stackup's Type and stack count.
                editorScope.StackupDataModel.LoadStackupData(stackupDocument.Stackup);

                // PCB libraries with no features get only the standard stackup feature, whatever
                // the stackup type.
                if (Document?.DocumentDataProvider?.IsPcbLibrary == true)
                {
                    if (editorScope.DocumentDataContext.FeatureSet.Count == 0)
                        editorScope.DocumentDataContext.FeatureSet.Add(FeatureDescriptors.StandardStackupFeature);
                }
                else
                {
                    // Defaults are derived only when the incoming data had no features; a
                    // non-empty set is kept, apart from the rigid-flex upgrade further down.
                    if (editorScope.DocumentDataContext.FeatureSet.Count == 0)
                    {
                        switch (editorScope.Stackup.Type)
                        {
                            case StackupType.Standard:
                                editorScope.DocumentDataContext.FeatureSet.Add(FeatureDescriptors.StandardStackupFeature);
                                break;
                            
                            case StackupType.Printed:
                                editorScope.DocumentDataContext.FeatureSet.Add(FeatureDescriptors.PrintedElectronicsStackupFeature);
                                break;

                            // Any other type aborts the load by throwing before Complete is
                            // reached.
                            default:
                                throw new Exception($"Unknown stackup type: {editorScope.Stackup.Type}");
                        }
                        // Several stacks in a non-printed stackup add rigid-flex: the advanced
                        // feature when IsRigidFlex2 is true, the basic one when single-layer mode
                        // is off, and neither otherwise.
                        if (editorScope.DocumentDataContext.Stackup.Stacks.Count > 1 && editorScope.Stackup.Type != StackupType.Printed)
                        {
                            if (Document?.IsRigidFlex2 == true)
                            {
                                editorScope.DocumentDataContext.FeatureSet.Add(FeatureDescriptors.RigidFlexAdvancedFeature);
                            }
                            else if (Document?.IsSingleLayerMode == false)
                            {
                                editorScope.DocumentDataContext.FeatureSet.Add(FeatureDescriptors.RigidFlexFeature);
                            }

                        }
                        // The impedance calculator is added only if the feature set manager
                        // registers it.
                        if (Document.FeatureSetManager.Features.ContainsKey(FeatureDescriptors.ImpedanceCalculatorFeature.Id))
                            editorScope.DocumentDataContext.FeatureSet.Add(FeatureDescriptors.ImpedanceCalculatorFeature);

                        // The drill span feature needs at least one stack with drill spans, and
                        // null stacks or lists count as none. It must also be registered and
                        // available.
                        if (editorScope.DocumentDataContext.Stackup.Stacks.Any(x => x?.DrillSpans?.Count > 0) && Document.FeatureSetManager.Features.ContainsKey(FeatureDescriptors.DrillSpanFeatureId))
                        {
                            var drillSpanFeatureState = Document.FeatureSetManager.Features[FeatureDescriptors.DrillSpanFeatureId];

                            if (drillSpanFeatureState.IsAvailable)
                                editorScope.DocumentDataContext.FeatureSet.Add(drillSpanFeatureState.FeatureDescriptor);
                        }
                    }
                }

                // Runs for every load, including one with a non-empty feature set. If neither
                // advanced rigid-flex nor single-layer mode is present but the data uses advanced
                // constructs, it upgrades to advanced rigid-flex. For example, two branches add
                // the feature and mark the provider's feature set outdated.
                if (!editorScope.DocumentDataContext.FeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id) &&
                    !editorScope.DocumentDataContext.FeatureSet.ContainsKey(FeatureDescriptors.SingleLayerModeFeature.Id))
                {
                    if (stackupDocument.Stackup.Branches.Count > 1)
                    {
                        editorScope.DocumentDataContext.FeatureSet.Add(FeatureDescriptors.RigidFlexAdvancedFeature);
                        Document.DocumentDataProvider.IsFeatureSetOutdated = true;
                    }
                    else
                    {
                        // With at most one branch, the branch-section stacks are scanned in order,
                        // and the first coverlay or intruding stack adds the feature once and
                        // stops the scan.
                        foreach (IBranchSectionStackData stack in stackupDocument.Stackup.Branches.SelectMany(x => x.BranchSections).SelectMany(x => x.Stacks).ToList())
                        {
                            if (stack.MaterialUsage == MaterialUsage.FlexCoverlay)
                            {
                                editorScope.DocumentDataContext.FeatureSet.Add(FeatureDescriptors.RigidFlexAdvancedFeature);
                                Document.DocumentDataProvider.IsFeatureSetOutdated = true;
                                break;
                            }

                            // A positive intrusion on any of the four corners counts as advanced;
                            // zero or negative values do not.
                            if (stack.IntrusionLeftBottom.Value > 0 || stack.IntrusionLeftTop.Value > 0
                                || stack.IntrusionRightBottom.Value > 0 || stack.IntrusionRightTop.Value > 0)
                            {
                                editorScope.DocumentDataContext.FeatureSet.Add(FeatureDescriptors.RigidFlexAdvancedFeature);
                                Document.DocumentDataProvider.IsFeatureSetOutdated = true;
                                break;
                            }
                        }
                    }
                }

                // The final feature set is handed to the manager before the transaction is
                // completed.
                Document.FeatureSetManager.ChangeFeatureSet(editorScope.DocumentDataContext.FeatureSet);

                editorScope.Complete();
            }

            // Runs after the editor scope has closed, so a new document starts with the data
            // source's tracked changes cleared.
            if (isNewDocument)
            {
                Document.DataSource.ResetChanges();
            }
        }
    }

    /// <summary>
    /// Builds a deep copy of the template with new ids for the document, stacks, layers, spans and
    /// profiles. It rewrites every reference it knows through old-to-new maps; branch-side objects
    /// keep their template ids.
    /// </summary>
    public IStackupDocumentData InstantiateDocumentTemplate(IStackupDocumentData templateDocument)
    {
        StackupDocumentData result = new()
        {
            DocumentId = Guid.NewGuid(),
        };
        DataMapper.Map(templateDocument, result);

        // Set after mapping, so the template's revision values never reach the copy.
        result.RevisionId = Guid.NewGuid();
        result.RevisionDate = DateTime.UtcNow;

        // Feature descriptors and type extensions are added as they are, not copied through the
        // mapper.
        result.FeatureSet.AddRange(templateDocument.FeatureSet);
        result.LayerTypeExtensions.AddRange(templateDocument.LayerTypeExtensions);

        StackupData stackup = new();
        DataMapper.Map(templateDocument.Stackup, stackup);
        result.Stackup = stackup;

        // The layer map is shared across stacks, so a layer id that appears in two stacks gets the
        // same new id in both and cross-stack references stay consistent.
        Dictionary<Guid, Guid> layerIdMap = new();
        Dictionary<Guid, Guid> stackIdMap = new();

        foreach (ILayerStackData stack in templateDocument.Stackup.Stacks)
        {
            LayerStackData newStack = new() { Id = Guid.NewGuid() };
            DataMapper.Map(stack, newStack);
            stackup.Stacks.Add(newStack);

            stackIdMap.Add(stack.Id, newStack.Id);

            foreach (ILayerData layer in stack.Layers)
            {
                if (!layerIdMap.TryGetValue(layer.Id, out Guid layerNewId))
                {
                    layerNewId = Guid.NewGuid();
                    layerIdMap.Add(layer.Id, layerNewId);
                }
                LayerData newLayer = new() { Id = layerNewId };
                DataMapper.Map(layer, newLayer);

                newStack.Layers.Add(newLayer);
            }

            foreach (IViaSpanData via in stack.ViaSpans)
            {
                ViaSpanData newVia = new() { Id = Guid.NewGuid() };
                DataMapper.Map(via, newVia);

                // The mapper copies the template's layer ids, so they are swapped for new ones.
                // The layer must already be in the map from this or an earlier stack, or the
                // indexer throws KeyNotFoundException.
                if (newVia.StartLayerId.HasValue)
                    newVia.StartLayerId = layerIdMap[newVia.StartLayerId.Value];

                if (newVia.StopLayerId.HasValue)
                    newVia.StopLayerId = layerIdMap[newVia.StopLayerId.Value];

                newStack.ViaSpans.Add(newVia);
            }

            foreach (IDrillSpanData drill in stack.DrillSpans)
            {
                DrillSpanData newDrill = new() { Id = Guid.NewGuid() };
                DataMapper.Map(drill, newDrill);

                if (newDrill.StartLayerId.HasValue)
                    newDrill.StartLayerId = layerIdMap[newDrill.StartLayerId.Value];

                if (newDrill.StopLayerId.HasValue)
                    newDrill.StopLayerId = layerIdMap[newDrill.StopLayerId.Value];

                newStack.DrillSpans.Add(newDrill);
            }
        }

        // Profiles are mapped before transmission lines because a line's id is built from profile,
        // layer and stack ids.
        Dictionary<Guid, Guid> impedanceProfileIdMap = new();
        foreach (IImpedanceProfileData profile in templateDocument.Stackup.ImpedanceProfiles)
        {
            ImpedanceProfileData newProfile = new() { Id = Guid.NewGuid() };
            DataMapper.Map(profile, newProfile);
            stackup.ImpedanceProfiles.Add(newProfile);
            impedanceProfileIdMap.Add(profile.Id, newProfile.Id);
        }

        foreach (ITransmissionLineData line in templateDocument.Stackup.TransmissionLines)
        {
            // The composite id is rebuilt from all three maps; each part must exist in the
            // template, or the indexer throws.
            TransmissionLineId newId = new(
                impedanceProfileIdMap[line.Id.ProfileId],
                layerIdMap[line.Id.LayerId],
                stackIdMap[line.Id.StackId]);

            TransmissionLineData newLineData = new() { Id = newId };

            DataMapper.Map(line, newLineData);

            // Reference layers are remapped the same way as via endpoints.
            if (newLineData.TopRefLayerId.HasValue)
                newLineData.TopRefLayerId = layerIdMap[newLineData.TopRefLayerId.Value];

            if (newLineData.BottomRefLayerId.HasValue)
                newLineData.BottomRefLayerId = layerIdMap[newLineData.BottomRefLayerId.Value];

            stackup.TransmissionLines.Add(newLineData);
        }

        // Branch, section and branch-stack ids keep their template values; only their references
        // to stacks and layers are remapped.
        foreach (IBranchData branch in templateDocument.Stackup.Branches)
        {
            BranchData newBranchData = new() { Id = branch.Id };
            DataMapper.Map(branch, newBranchData);

            foreach (IBranchSectionData branchSection in branch.BranchSections)
            {
                BranchSectionData newBranchSectionData = new() { Id = branchSection.Id };
                DataMapper.Map(branchSection, newBranchSectionData);

                foreach (IBranchSectionStackData stack in branchSection.Stacks)
                {
                    BranchSectionStackData newStackData = new() { Id = stack.Id };
                    DataMapper.Map(stack, newStackData);

                    if (newStackData.LayerStackId.HasValue)
                        newStackData.LayerStackId = stackIdMap[newStackData.LayerStackId.Value];

                    // A layer reference is rewritten only when both its layer and stack ids are
                    // known; otherwise it is kept unchanged instead of throwing.
                    if (newStackData.LayerId != null)
                    {
                        if (layerIdMap.ContainsKey(newStackData.LayerId.Value.Id))
                        {
                            if (stackIdMap.ContainsKey(newStackData.LayerId.Value.StackId))
                            {
                                newStackData.LayerId = new LayerId(layerIdMap[newStackData.LayerId.Value.Id],
                                    stackIdMap[newStackData.LayerId.Value.StackId]);
                            }
                        }
                    }

                    if (newStackData.ParentLayerId != null)
                    {
                        if (layerIdMap.ContainsKey(newStackData.ParentLayerId.Value.Id))
                        {
                            if (stackIdMap.ContainsKey(newStackData.ParentLayerId.Value.StackId))
                            {
                                newStackData.ParentLayerId = new LayerId(layerIdMap[newStackData.ParentLayerId.Value.Id],
                                    stackIdMap[newStackData.ParentLayerId.Value.StackId]);
                            }
                        }
                    }

                    newBranchSectionData.Stacks.Add(newStackData);
                }

                newBranchData.BranchSections.Add(newBranchSectionData);
            }

            stackup.Branches.Add(newBranchData);
        }

        // If no branch has any section, all branches are dropped. For example, one branch with
        // zero sections leaves Branches empty.
        if (!stackup.Branches.SelectMany(x => x.BranchSections).Any())
        {
            stackup.Branches.Clear();
        }

        // When both rigid-flex features are present, the basic one is removed and the advanced one
        // kept.
        if (result.FeatureSet.ContainsKey(FeatureDescriptors.RigidFlexFeature.Id) 
            && result.FeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id))
        {
            result.FeatureSet.RemoveByKey(FeatureDescriptors.RigidFlexFeature.Id);
        }
        return result;
    }

    /// <summary>
    /// The revision gets a new id and the current UTC time only for edits that touch objects
    /// outside a load; loads set the revision themselves.
    /// </summary>
    internal void PostProcessDataChanges(IStackupDocumentDataTransactionContext transactionContext)
    {
        if (!Document.IsLoadingNewDocumentData && transactionContext.TransactionStateTracker.HasAffectedObjects())
        {
            transactionContext.DocumentDataContext.RevisionId = Guid.NewGuid();
            transactionContext.DocumentDataContext.RevisionDate = DateTime.UtcNow;
        }
    }

    #region Explicit interface implementation

    /// <summary>
    /// The interface overloads forward with isNewDocument left false.
    /// </summary>
    void IStackupDocumentEditor.LoadDocumentTemplate(Uri documentTemplateUri)
    {
        LoadDocumentTemplate(documentTemplateUri);
    }

    void IStackupDocumentEditor.LoadDocumentTemplate(IStackupDocumentData documentTemplate)
    {
        LoadDocumentTemplate(documentTemplate);
    }
    
    /// <summary>
    /// The explicit properties reuse the internal accessors, so they are also null for read-only
    /// documents.
    /// </summary>
    IStackupEditor IStackupDocumentEditor.StackupEditor => StackupEditor;
    ILayerStackEditor IStackupDocumentEditor.StackEditor => StackEditor;
    ILayerEditor IStackupDocumentEditor.LayerEditor => LayerEditor;
    IViaSpanEditor IStackupDocumentEditor.ViaSpanEditor => ViaSpanEditor;
    IDrillSpanEditor IStackupDocumentEditor.DrillSpanEditor => DrillSpanEditor;
    IImpedanceProfileEditor IStackupDocumentEditor.ImpedanceProfileEditor => ImpedanceProfileEditor;
    ITransmissionLineEditor IStackupDocumentEditor.TransmissionLineEditor => TransmissionLineEditor;

    #endregion
}
