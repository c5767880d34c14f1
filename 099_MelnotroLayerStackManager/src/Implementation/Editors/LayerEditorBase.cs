/*
 * Provides the layer-editing logic of a stackup document: inserting, moving, updating and deleting
 * layers, plus per-type rules for where new layers go. Most public actions come in pairs. The Can
 * method validates, clones the document's stackup, runs the same protected operation on the clone
 * and compares stack info before and after. The action opens an editor scope, validates again,
 * runs the operation on the scope's data model and completes the scope only on success. The
 * protected Validate methods return null or an error text. The virtual Operation, Select and Impl
 * methods are the override points, and OnLayer hooks refresh stack templates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Boolean;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.Mapping;
using Melnotro.LayerStackManager.Component.Configuration;
using Config = Melnotro.LayerStackManager.Implementation.Document.Configuration.Config;
using Melnotro.LayerStackManager.Implementation.Document.Configuration;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.Implementation.Interaction;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.LayerSchema.Boolean;
using Melnotro.LayerStackManager.LayerSchema.Numeric;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Services.Implementation.Editors;
using Melnotro.LayerStackManager.Services.Implementation.Validation;
using Melnotro.Data.Dimensional;
using Melnotro.LayerStackManager.Properties;

namespace Melnotro.LayerStackManager.Implementation.Editors;

/// <summary>
/// Implements both the public and the internal layer editor interfaces. Document, BeginEditorScope
/// and StackupInfoService are not declared here, so they come from StackupEntityEditorBase. Every
/// operation takes a StackupDataModel argument, so the same code can run on a scratch clone for the
/// Can checks or on the model of a live editor scope.
/// </summary>
public abstract class LayerEditorBase: StackupEntityEditorBase, ILayerEditor, ILayerEditorInternal
{
    #region Private Fields

    /// <summary>
    /// Resolved once in the constructor from the document container. GetLayerData uses it to copy a
    /// layer's state into a new LayerData object.
    /// </summary>
    private readonly IMapper dataMapper;

    /// <summary>
    /// Smallest thickness, in mils, that an update may give an electric layer whose current
    /// thickness is positive. It is derived in the constructor from the document's imperial
    /// precision and checked by IsThicknessEqualsZero.
    /// </summary>
    private readonly double minThicknessInMils;
    /// <summary>
    /// Lower bound for copper weight. After a foil layer changes, PostProcessDataChangesImpl
    /// recomputes from thickness any weight that is missing or below 0.1 ounce.
    /// </summary>
    private readonly MassValue minimumWeight = new(0.1, MassUnit.Ounce);

    #endregion

    #region Constructors

    public LayerEditorBase(IStackupDocumentInternal document) : base(document)
    {
        // The mapper provider is resolved from the document's container inside the constructor, so
        // the container must already be able to resolve IMapperProvider when an editor is created.
        var mapperProvider = document.GetDocumentContainer().Resolve<IMapperProvider>();
        dataMapper = mapperProvider.GetMapper(Config.DocumentDataMapping);

        // Uses one digit more than the imperial precision; without a data provider the precision
        // defaults to 3, giving 4. The minimum is 0.1 raised to that power, rounded to the same
        // number of digits. Precision 3 gives 0.1^4 = 0.0001 mil, and precision 2 gives 0.001 mil.
        var imperialPrecision = (((IStackupDocument)document).DocumentDataProvider?.GetImperialPrecision() ?? 3) + 1;
        minThicknessInMils = Math.Round(
            Math.Pow(0.1, imperialPrecision), imperialPrecision);
    }

    #endregion

    #region Public Methods    

    /// <summary>
    /// Two layer types count as compatible only when both are isolation types, and a null on either
    /// side gives false. UpdateLayerImpl uses this, after a type change, to decide whether the
    /// layer may keep its old material.
    /// </summary>
    public static bool IsLayerTypesCompatible(ITypeMetadata oldLayerType, ITypeMetadata newLayerType)
    {
        if (oldLayerType is null || newLayerType is null)
        {
            return false;
        }

        return oldLayerType.IsIsolation() && newLayerType.IsIsolation();
    }

    #region ILayerEditor Implementation

    /// <summary>
    /// Returns null for an unknown layer instead of throwing. Id is set after mapping, so the
    /// result always carries the layer's id whatever the mapping configuration copies.
    /// </summary>
    public LayerData GetLayerData(LayerId layerId)
    {
        var layer = Document.Stackup.GetLayer(layerId);
        if (layer is null)
        {
            return null;
        }

        var layerData = new LayerData();
        dataMapper.Map(layer, layerData);
        layerData.Id = layer.Id;
        return layerData;
    }

    /// <summary>
    /// Lists the layer types allowed outside the outermost electric master layers in single-layer
    /// mode. Inserting any other type at those positions makes CanInsertDefaultLayer return false.
    /// </summary>
    private bool IsPermittedSingleLayerModeOuterLayer(Guid layerTypeId)
    {
        return layerTypeId.IsSolderMask()
               || layerTypeId.IsCoverlay()
               || layerTypeId.IsOverlay()
               || layerTypeId.IsSurfaceFinish()
               || layerTypeId.IsAdhesive()
               || layerTypeId.IsStiffener();
    }

    /// <summary>
    /// Answers without touching the document. It validates against the live stackup, then runs the
    /// insertion on a clone with isCheckInsertion set. The answer is true only when the stack still
    /// passes IsLayerStackTransformationValid afterwards.
    /// </summary>
    public bool CanInsertDefaultLayer(Guid layerTypeId, Guid stackId, Guid? refLayerId, bool insertBefore)
    {
        if (ValidateInsertDefaultLayerOperation(Document.Stackup, null, layerTypeId, stackId, refLayerId, insertBefore) != null)
        {
            return false;
        }

        var stackupDataModel = Document.CloneStackup();
        var stack = stackupDataModel.Stackup.Stacks.GetByKey(stackId);
        var stackInfo = stack.LayerStackInfo;
        
        // In single-layer mode, plane layers are always refused. Inserting before the top electric
        // master layer, or after the bottom one, is limited to the types in
        // IsPermittedSingleLayerModeOuterLayer. Without a reference layer, this position check is
        // skipped.
        if (Document.IsSingleLayerMode)
        {
            if (layerTypeId.IsElectricalPlaneLayerTypeId())
            {
                return false;
            }

            if (refLayerId.HasValue)
            {
                if (IsInsertBeforeTopLayer(stack, refLayerId.Value, insertBefore) ||
                    IsInsertAfterBottomLayer(stack, refLayerId.Value, insertBefore))
                {
                    if (!IsPermittedSingleLayerModeOuterLayer(layerTypeId))
                    {
                        return false;
                    }
                }
            }
        }

        // A non-printed stack with exactly one electric layer accepts another electrical layer at
        // once. Both the simulated insertion and the before/after comparison are skipped for this
        // case.
        if (!stackInfo.IsPrintedType && stackInfo.ElectricLayers.Count == 1 && layerTypeId.IsElectricalLayerTypeId())
        {
            return true;
        }

        // Runs the full default-insert operation on the clone, including the isolation layers
        // added around electric layers, so the comparison below sees the stack as the real insert
        // would leave it.
        var layer = InsertDefaultLayerOperation(stackupDataModel, null, layerTypeId, stackId, refLayerId, insertBefore, true);
        if (layer is null)
        {
            return false;
        }

        // Reads the stack info again after the simulated insert. The value from before and the
        // value from after are handed to IsLayerStackTransformationValid as the two states to
        // compare.
        var newStackInfo = stack.LayerStackInfo;
        return IsLayerStackTransformationValid(stackInfo, newStackInfo);
    }

    /// <summary>
    /// True when the new layer would go directly before the stack's top electric master layer. For
    /// a stack without one, the null-conditional id never equals refLayerId, so the result is
    /// false.
    /// </summary>
    private bool IsInsertBeforeTopLayer(ILayerStack stack, Guid refLayerId, bool insertBefore)
    {
        return ((IEntityDefinition)stack.LayerStackInfo.TopElectricMasterLayer)?.Id == refLayerId && insertBefore;
    }

    /// <summary>
    /// Mirror of IsInsertBeforeTopLayer: true only when the new layer would go directly after the
    /// bottom electric master layer.
    /// </summary>
    private bool IsInsertAfterBottomLayer(ILayerStack stack, Guid refLayerId, bool insertBefore)
    {
        return ((IEntityDefinition)stack.LayerStackInfo.BotElectricMasterLayer)?.Id == refLayerId && !insertBefore;
    }

    /// <summary>
    /// This is a lazy iterator, so nothing is looked up until the caller enumerates it. Names
    /// modified on the layer object come first, then keys modified in its Properties dictionary. An
    /// unknown or untracked layer yields nothing. A missing dictionary state ends the sequence
    /// after the object-level names.
    /// </summary>
    public IEnumerable<string> GetModifiedLayerProperties(LayerId layerId)
    {
        var layer = Document.Stackup.GetLayer(layerId);
        if (layer is null)
        {
            yield break;
        }

        var objectState = Document.DataStateTracker.GetState(layer);
        if (objectState is null)
        {
            yield break;
        }

        foreach (var modifiedProperty in objectState.GetModifiedProperties())
        {
            yield return modifiedProperty;
        }

        var dictState = Document.DataStateTracker.GetState(layer.Properties);
        if (dictState is null)
        {
            yield break;
        }

        foreach (var modifiedProperty in dictState.GetModifiedProperties())
        {
            yield return modifiedProperty;
        }
    }

    /// <summary>
    /// Unlike the other Can methods, this throws ArgumentException for an unknown layer instead of
    /// returning false. It only checks whether the layer's type defines a material property. The
    /// editor scope it opens is never completed.
    /// </summary>
    public bool CanEditLayerMaterialProperty(LayerId layerId)
    {
        using var scope = BeginEditorScope();
        var layer = scope.StackupDataModel.Stackup.GetLayer(layerId);
        if (layer is null)
        {
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));
        }

        var materialProperty = LayerHelper.GetLayerMaterialProperty(((IEntity)layer).Type);
        if (materialProperty is null)
        {
            return false;
        }

        return true;
    }

    public void EditLayerMaterialProperty(LayerId layerId, Guid materialId)
    {
        using var scope = BeginEditorScope();
        var layer = scope.StackupDataModel.Stackup.GetLayer(layerId);
        if (layer is null)
        {
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));
        }

        // Looks up the material id in the document's material library first and in the default
        // library second. If neither knows it, the layer is left unchanged, but the scope is still
        // completed below.
        var entity = Document.MaterialLibrary?.Library.GetEntity(materialId)
          ?? Document.DefaultMaterialLibrary?.GetEntity(materialId);

        if (entity is not null)
        {
            // UpdateMaterialImpl may change the layer type before it writes the material, so both
            // changes share this one update-layer scope.
            using var updateLayerScope = scope.StackupDataModel.NewUpdateLayerScope();
            UpdateMaterialImpl(scope.StackupDataModel, layerId, layer, entity, updateLayerScope);
        }

        scope.Complete();
    }

    /// <summary>
    /// Creates a new stack in the branch section and fills it with options.LayerCount default
    /// layers of one type. Each layer is appended with no reference layer and insertBefore false.
    /// The new stack id is stored in the scope's layer editor settings and returned. The id is
    /// captured before the scope is completed.
    /// </summary>
    public Guid? InsertLayersWithStackToSection(Guid layerTypeId, BranchSectionId sectionId, InsertOptions options)
    {
        Guid? stackId = null;
        using (var scope = BeginEditorScope())
        {
            var stack = scope.StackupDataModel.InsertNewLayerStackToSection(sectionId);
            stackId = stack.Id;
            scope.EditorSettings.LayerEditorSettings.StackId = stackId;

            for (int i = 0; i < options.LayerCount; i++)
            {
                // Notification is not suppressed here, so OnLayerInserted, and with it the
                // template check, runs once per layer. Dielectric is added around a layer only
                // when ShouldIsolateLayer agrees and options.IncludeDielectric is set.
                var layer = InsertDefaultLayerImpl(scope.StackupDataModel, null, layerTypeId, stack.Id, null, false, false);
                if (layer is not null)
                {
                    if (ShouldIsolateLayer(layer) && options.IncludeDielectric)
                    {
                        EnsureLayerIsolatedImpl(scope.StackupDataModel, layer);
                    }
                }
            }

            // Runs after the loop, so each step sees the finished layer list. The stack info is
            // rebuilt, default transmission lines are added, the stack is positioned in its
            // section, and a template is created for it.
            scope.StackupDataModel.UpdateLayerStackInfo(stack);
            scope.StackupDataModel.InsertDefaultTransmissionLines(stack);
            scope.StackupDataModel.UpdateLayerStackPosition(sectionId, stack);
            scope.StackupDataModel.CreateStackTemplate(stack, true);
            scope.Complete();
        }
        return stackId;
    }

    /// <summary>
    /// Inserts options.LayerCount layers (default 1) of one type, all at the same reference
    /// position, with per-layer notification suppressed. A validation message is thrown even in
    /// silent mode. Returns the first layer in the list, or null if any insert fails. On a failed
    /// insert the scope is left uncompleted.
    /// </summary>
    public ILayer BatchInsertDefaultLayer(
        Guid layerTypeId,
        Guid stackId, Guid? refLayerId, bool insertBefore, InsertOptions? options = null)
    {
        using var scope = BeginEditorScope();
        scope.EditorSettings.LayerEditorSettings.StackId = stackId;

        var message = ValidateInsertDefaultLayerOperation(
            scope.Stackup, null, layerTypeId, stackId, refLayerId, insertBefore);
        if (message is not null)
        {
            throw new Exception(message);
        }

        var layerCount = options?.LayerCount ?? 1;
        var layers = new List<ILayer>();

        for (int i = 0; i < layerCount; i++)
        {
            var layer = InsertDefaultLayerImpl(
                scope.StackupDataModel, null, layerTypeId, stackId, refLayerId, insertBefore, false, true);
            if (layer is not null)
            {
                if (ShouldIsolateLayer(layer))
                {
                    // Without options, isolation is always added. With options, it is added only
                    // when IncludeDielectric is true. Example: LayerCount 3 with IncludeDielectric
                    // false inserts three layers and no dielectric.
                    if (!options.HasValue || options.Value.IncludeDielectric == true)
                    {
                        EnsureLayerIsolatedImpl(scope.StackupDataModel, layer);
                    }
                }
            }
            if (layer is null)
            {
                return null;
            }
            layers.Add(layer);
        }

        // One OnLayerInserted call for the first layer in the list replaces the notifications
        // suppressed in the loop. With LayerCount 0, nothing is inserted and no notification runs,
        // yet the scope is completed and null is returned.
        LayerId? topLayerId = layers.FirstOrDefault()?.LayerId;
        if (topLayerId.HasValue)
        {
            OnLayerInserted(scope.StackupDataModel, topLayerId.Value);
        }

        scope.Complete();
        return layers.FirstOrDefault();
    }

    /// <summary>
    /// In silent mode a validation message is ignored and the insert is still attempted; otherwise
    /// the message is thrown. layerId lets the caller fix the new layer's id, and
    /// addIsolatorIfNeeded controls isolation. A null result leaves the scope uncompleted.
    /// </summary>
    public ILayer InsertDefaultLayer(Guid layerTypeId,
        Guid stackId, Guid? refLayerId, bool insertBefore, Guid? layerId = null, bool addIsolatorIfNeeded = true)
    {
        using var scope = BeginEditorScope();
        scope.EditorSettings.LayerEditorSettings.StackId = stackId;

        var message = ValidateInsertDefaultLayerOperation(
                          scope.Stackup, null, layerTypeId, stackId, refLayerId, insertBefore);
        if (message is not null && !Document.IsSilentMode)
        {
            throw new Exception(message);
        }

        var layer = InsertDefaultLayerOperation(
            scope.StackupDataModel, null, layerTypeId, stackId, refLayerId, insertBefore, false, layerId, addIsolatorIfNeeded);
        if (layer is null)
        {
            return null;
        }

        scope.Complete();

        return layer;
    }

    /// <summary>
    /// Same pattern as CanInsertDefaultLayer for a fully specified layer. The last argument passed
    /// to InsertLayerOperation is addIsolatorIfNeeded, so the isolation layers are part of the
    /// simulation.
    /// </summary>
    public bool CanInsertLayer(ILayerData layerData, Guid stackId, Guid? refLayerId, bool insertBefore)
    {
        if (ValidateInsertLayerOperation(Document.Stackup, layerData, stackId, refLayerId, insertBefore) != null)
        {
            return false;
        }

        var stackupDataModel = Document.CloneStackup();
        var stack = stackupDataModel.Stackup.Stacks.GetByKey(stackId);
        var stackInfo = stack.LayerStackInfo;
        if (InsertLayerOperation(stackupDataModel, layerData, stackId, refLayerId, insertBefore, true) == null)
        {
            return false;
        }

        var newStackInfo = stack.LayerStackInfo;
        return IsLayerStackTransformationValid(stackInfo, newStackInfo);
    }

    /// <summary>
    /// Throws on any validation message, whether or not the document is in silent mode. The scope
    /// is completed only when a layer was created.
    /// </summary>
    public ILayer InsertLayer(ILayerData layerData, Guid stackId, Guid? refLayerId, bool insertBefore, bool addIsolatorIfNeeded = true)
    {
        using var scope = BeginEditorScope();
        var message = ValidateInsertLayerOperation(scope.Stackup, layerData, stackId, refLayerId, insertBefore);
        if (message is not null)
        {
            throw new Exception(message);
        }

        var layer = InsertLayerOperation(scope.StackupDataModel, layerData, stackId, refLayerId, insertBefore, addIsolatorIfNeeded);
        if (layer is not null)
        {
            scope.Complete();
        }

        return layer;
    }

    /// <summary>
    /// Validation includes finding an intelli-add handler for the type. That handler then runs on a
    /// clone with isCheckInsertion true. A handler that returns null makes this false, as the
    /// overlay handler does when both overlays already exist.
    /// </summary>
    public bool CanIntelliAddLayer(Guid layerTypeId, Guid stackId, Guid? refLayerId)
    {
        if (ValidateIntelliAddLayerOperation(Document.Stackup, layerTypeId, stackId, refLayerId) != null)
        {
            return false;
        }
        
        var stackupDataModel = Document.CloneStackup();
        var stack = stackupDataModel.Stackup.Stacks.GetByKey(stackId);
        var stackInfo = stack.LayerStackInfo;
        if (IntelliAddLayerOperation(stackupDataModel, layerTypeId, stackId, refLayerId, true) == null)
        {
            return false;
        }

        var newStackInfo = stack.LayerStackInfo;
        return IsLayerStackTransformationValid(stackInfo, newStackInfo);
    }

    /// <summary>
    /// Stores the stack id in the scope's editor settings before validating. The handler decides
    /// the position, and a null layer leaves the scope uncompleted.
    /// </summary>
    public ILayer IntelliAddLayer(Guid layerTypeId, Guid stackId, Guid? refLayerId)
    {
        using var scope = BeginEditorScope();
        scope.EditorSettings.LayerEditorSettings.StackId = stackId;

        var message = ValidateIntelliAddLayerOperation(scope.Stackup, layerTypeId, stackId, refLayerId);
        if (message is not null)
        {
            throw new Exception(message);
        }

        var layer = IntelliAddLayerOperation(scope.StackupDataModel, layerTypeId, stackId, refLayerId, false);
        if (layer is not null)
        {
            scope.Complete();
        }

        return layer;
    }

    /// <summary>
    /// Simulates the move on a clone of the layer's own stack and accepts it only if
    /// IsLayerStackTransformationValid approves the stack afterwards.
    /// </summary>
    public bool CanMoveLayer(LayerId layerId, Guid refLayerId, bool insertBefore)
    {
        if (ValidateMoveLayerOperation(Document.Stackup, layerId, refLayerId, insertBefore) != null)
        {
            return false;
        }

        var stackupDataModel = Document.CloneStackup();
        var stack = stackupDataModel.Stackup.Stacks.GetByKey(layerId.StackId);
        var stackInfo = stack.LayerStackInfo;
        if (!MoveLayerOperation(stackupDataModel, layerId, refLayerId, insertBefore))
        {
            return false;
        }

        var newStackInfo = stack.LayerStackInfo;
        return IsLayerStackTransformationValid(stackInfo, newStackInfo);
    }

    /// <summary>
    /// After a successful move, the stack template is refreshed by InsertTemplateIfRequired before
    /// the scope completes. A move that returns false leaves both the scope and the template
    /// untouched.
    /// </summary>
    public void MoveLayer(LayerId layerId, Guid refLayerId, bool insertBefore)
    {
        using var scope = BeginEditorScope();
        var message = ValidateMoveLayerOperation(scope.Stackup, layerId, refLayerId, insertBefore);
        if (message is not null)
        {
            throw new Exception(message);
        }

        if (MoveLayerOperation(scope.StackupDataModel, layerId, refLayerId, insertBefore))
        {
            InsertTemplateIfRequired(scope.StackupDataModel, layerId.StackId);
            scope.Complete();
        }
    }

    /// <summary>
    /// Same clone-and-compare check as CanMoveLayer, using the one-step-up handler.
    /// </summary>
    public bool CanMoveLayerOnePositionUp(LayerId layerId)
    {
        if (ValidateMoveLayerOnePositionUpOperation(Document.Stackup, layerId) != null)
        {
            return false;
        }

        var stackupDataModel = Document.CloneStackup();
        var stack = stackupDataModel.Stackup.Stacks.GetByKey(layerId.StackId);
        var stackInfo = stack.LayerStackInfo;
        if (!MoveLayerOnePositionUpOperation(stackupDataModel, layerId))
        {
            return false;
        }

        var newStackInfo = stack.LayerStackInfo;
        return IsLayerStackTransformationValid(stackInfo, newStackInfo);
    }

    /// <summary>
    /// Throws on a validation message. The scope is completed only when the handler reports a move,
    /// and the template is refreshed first.
    /// </summary>
    public void MoveLayerOnePositionUp(LayerId layerId)
    {
        using var scope = BeginEditorScope();
        var message = ValidateMoveLayerOnePositionUpOperation(scope.Stackup, layerId);
        if (message is not null)
        {
            throw new Exception(message);
        }

        if (MoveLayerOnePositionUpOperation(scope.StackupDataModel, layerId))
        {
            InsertTemplateIfRequired(scope.StackupDataModel, layerId.StackId);
            scope.Complete();
        }
    }

    /// <summary>
    /// Clone-and-compare check for the one-step-down handler, restricted to the layer's own stack.
    /// </summary>
    public bool CanMoveLayerOnePositionDown(LayerId layerId)
    {
        if (ValidateMoveLayerOnePositionDownOperation(Document.Stackup, layerId) != null)
        {
            return false;
        }

        var stackupDataModel = Document.CloneStackup();
        var stack = stackupDataModel.Stackup.Stacks.GetByKey(layerId.StackId);
        var stackInfo = stack.LayerStackInfo;
        if (!MoveLayerOnePositionDownOperation(stackupDataModel, layerId))
        {
            return false;
        }

        var newStackInfo = stack.LayerStackInfo;
        return IsLayerStackTransformationValid(stackInfo, newStackInfo);
    }

    /// <summary>
    /// Mirror of MoveLayerOnePositionUp for the downward step.
    /// </summary>
    public void MoveLayerOnePositionDown(LayerId layerId)
    {
        using var scope = BeginEditorScope();
        var message = ValidateMoveLayerOnePositionDownOperation(scope.Stackup, layerId);
        if (message is not null)
        {
            throw new Exception(message);
        }

        if (MoveLayerOnePositionDownOperation(scope.StackupDataModel, layerId))
        {
            InsertTemplateIfRequired(scope.StackupDataModel, layerId.StackId);
            scope.Complete();
        }
    }

    /// <summary>
    /// Intelligent moves can affect more than one stack, so this check captures the infos of all
    /// stacks and compares them pairwise through IsStackupTransformationValid.
    /// </summary>
    public bool CanIntelliMoveLayerUp(LayerId layerId)
    {
        if (ValidateIntelliMoveLayerUpOperation(Document.Stackup, layerId) != null)
        {
            return false;
        }

        var stackupDataModel = Document.CloneStackup();
        var stackInfos = stackupDataModel.Stackup.GetLayerStackInfos();
        if (!IntelliMoveLayerUpOperation(stackupDataModel, layerId))
        {
            return false;
        }

        var newStackInfos = stackupDataModel.Stackup.GetLayerStackInfos();
        return IsStackupTransformationValid(stackInfos, newStackInfos);
    }

    public void IntelliMoveLayerUp(LayerId layerId)
    {
        using var scope = BeginEditorScope();
        var message = ValidateIntelliMoveLayerUpOperation(scope.Stackup, layerId);
        if (message is not null)
        {
            throw new Exception(message);
        }

        // Stack infos are captured before the move and compared after it, on the live scope. A
        // handler that reports success but leaves an invalid stackup does not get the scope
        // completed, even though the generic handler runs its own validity checks.
        var stackInfos = scope.StackupDataModel.Stackup.GetLayerStackInfos();
        if (IntelliMoveLayerUpOperation(scope.StackupDataModel, layerId) &&
            IsStackupTransformationValid(stackInfos, scope.StackupDataModel.Stackup.GetLayerStackInfos()))
        {
            InsertTemplateIfRequired(scope.StackupDataModel, layerId.StackId);
            scope.Complete();
        }
    }

    /// <summary>
    /// Mirror of CanIntelliMoveLayerUp for the downward move.
    /// </summary>
    public bool CanIntelliMoveLayerDown(LayerId layerId)
    {
        if (ValidateIntelliMoveLayerDownOperation(Document.Stackup, layerId) != null)
        {
            return false;
        }

        var stackupDataModel = Document.CloneStackup();
        var stackInfos = stackupDataModel.Stackup.GetLayerStackInfos();
        if (!IntelliMoveLayerDownOperation(stackupDataModel, layerId))
        {
            return false;
        }

        var newStackInfos = stackupDataModel.Stackup.GetLayerStackInfos();
        return IsStackupTransformationValid(stackInfos, newStackInfos);
    }

    public void IntelliMoveLayerDown(LayerId layerId)
    {
        using var scope = BeginEditorScope();
        var message = ValidateIntelliMoveLayerDownOperation(scope.Stackup, layerId);
        if (message is not null)
        {
            throw new Exception(message);
        }

        // Same before/after guard as IntelliMoveLayerUp, applied to the downward move.
        var stackInfos = scope.StackupDataModel.Stackup.GetLayerStackInfos();
        if (IntelliMoveLayerDownOperation(scope.StackupDataModel, layerId) &&
            IsStackupTransformationValid(stackInfos, scope.StackupDataModel.Stackup.GetLayerStackInfos()))
        {
            InsertTemplateIfRequired(scope.StackupDataModel, layerId.StackId);
            scope.Complete();
        }
    }

    /// <summary>
    /// Returns false for an unknown layer, for a property id the layer's type does not define, and
    /// for a read-only property. Any other property is passed to CanEditPropertyImpl, which allows
    /// everything in this class.
    /// </summary>
    public bool CanEditProperty(LayerId layerId, PropertyId propertyId)
    {
        var layer = Document.Stackup.GetLayer(layerId);
        if (layer is null)
        {
            return false;
        }

        var propertyMetadata = ((IEntity)layer).Type.Properties.Dictionary.GetOrDefault(propertyId);
        if (propertyMetadata is null || propertyMetadata.IsReadOnly)
        {
            return false;
        }

        return CanEditPropertyImpl(Document.Stackup, layer, propertyMetadata);
    }

    /// <summary>
    /// Only runs validation. Unlike the insert, move and delete checks, it does not simulate the
    /// update on a clone.
    /// </summary>
    public bool CanUpdateLayer(ILayerData layerData, Guid stackId)
    {
        return ValidateUpdateLayerOperation(Document.Stackup, layerData, stackId) is null;
    }

    /// <summary>
    /// config lets the caller adjust the scope's EditorSettings; UpdateLayerImpl reads
    /// ForceUpdateMaterial from them. In silent mode a validation message is ignored.
    /// </summary>
    public void UpdateLayer(ILayerData layerData, Guid stackId, Action<EditorSettings> config = null)
    {
        using var scope = BeginEditorScope(config);
        var message = ValidateUpdateLayerOperation(scope.Stackup, layerData, stackId);
        if (message is not null && !Document.IsSilentMode)
        {
            throw new Exception(message);
        }

        if (UpdateLayerOperation(scope.StackupDataModel, layerData, stackId, scope.EditorSettings))
        {
            scope.Complete();
        }
    }

    /// <summary>
    /// Simulates the deletion on a clone with ignoreShared false and validation true. The
    /// validation flag makes DeleteLayerImpl leave feature flags alone and can make it refuse the
    /// last-layer case in a PCB library.
    /// </summary>
    public bool CanDeleteLayer(LayerId layerId)
    {
        if (ValidateDeleteLayerOperation(Document.Stackup, layerId) != null)
        {
            return false;
        }

        var stackupDataModel = Document.CloneStackup();
        var stack = stackupDataModel.Stackup.Stacks.GetByKey(layerId.StackId);
        var stackInfo = stack.LayerStackInfo;
        if (!DeleteLayerOperation(stackupDataModel, layerId, false, true))
        {
            return false;
        }

        var newStackInfo = stack.LayerStackInfo;
        return IsLayerStackTransformationValid(stackInfo, newStackInfo);
    }

    /// <summary>
    /// Chooses how to delete before delegating to DeleteLayerImpl. A layer enabled in two or more
    /// stacks needs a user choice: an outer shared layer gets a three-way dialog, and an inner one
    /// a yes/no confirmation. Unshared or unknown layers go straight to deletion, where validation
    /// reports an unknown layer.
    /// </summary>
    public void DeleteLayer(LayerId layerId, Action<EditorSettings> config = null)
    {
        var stack = Document.Stackup.Stacks.Dictionary.GetOrDefault(layerId.StackId);
        var layer = stack?.Layers.Dictionary.GetOrDefault(layerId.Id);

        if (layer is not null && IsUsedInSeveralStacks(layerId))
        {
            if (IsOuterSharedLayerInCurrentStack(stack, layer))
            {
                var context = new DialogProcessContextEx(
                    Resources.Messaging_Stackup_DeleteTopSharedTitle,
                    Resources.Messaging_Stackup_DeleteTopSharedQuestion,
                    DialogProcessResult.Cancel,
                    new(DialogProcessResult.Yes, Resources.Dialog_RemoveSharedLayer_AllStacks),
                    new(DialogProcessResult.No, Resources.Dialog_RemoveSharedLayer_Current),
                    new(DialogProcessResult.Cancel, Resources.Dialog_RemoveSharedLayer_Cancel)
                );
                var process = Document.InteractiveProcessFactory.CreateFor(context);
                process.Run();
                // Cancel, or a dialog closed without a result, aborts. Yes, labelled for all
                // stacks, passes ignoreShared false, so DeleteLayerImpl calls DeleteSharedLayer.
                // No, labelled for the current stack, passes true, so DeleteLayer(layerId, true)
                // is used.
                var result = process.Context.Result;
                if (result == DialogProcessResult.Cancel || !result.HasValue)
                {
                    return;
                }

                DeleteLayerImpl(layerId, config, result != DialogProcessResult.Yes);
            }
            else
            {
                string caption = Resources.Messaging_Stackup_DeleteTopSharedTitle,
                       message = Resources.Messaging_Stackup_DeleteSharedQuestion;

                var context = new ConfirmationProcessContext(caption, message);
                var process = Document.InteractiveProcessFactory.CreateFor(context);
                process.Run();
                // Only an explicit Yes deletes, through DeleteSharedLayer because ignoreShared is
                // false. Any other answer leaves the stackup unchanged.
                if (process.Context.Result == ConfirmationResult.Yes)
                {
                    DeleteLayerImpl(layerId, config, false);
                }
            }
        }
        else
        {
            DeleteLayerImpl(layerId, config, false);
        }
    }

    /// <summary>
    /// Each dialog choice ends in this single editor scope. A validation failure still throws here,
    /// and the scope is completed only when DeleteLayerOperation reports success.
    /// </summary>
    void DeleteLayerImpl(LayerId layerId, Action<EditorSettings> config, bool ignoreShared)
    {
        using var scope = BeginEditorScope(config);
        var message = ValidateDeleteLayerOperation(scope.Stackup, layerId);
        if (message is not null)
        {
            throw new Exception(message);
        }

        if (DeleteLayerOperation(scope.StackupDataModel, layerId, ignoreShared))
        {
            scope.Complete();
        }
    }

    /// <summary>
    /// Collects the enabled, shared electrical layers in stack order. The layer is outer when it is
    /// the first or last of them, or when it is enabled and lies above the first or below the last.
    /// Example: mask(0), shared copper A(1), core(2), shared copper B(3). Index 0 lies above A, so
    /// true; the core at index 2 lies between them, so false.
    /// </summary>
    private bool IsOuterSharedLayerInCurrentStack(ILayerStack layerStack, ILayer layer)
    {
        var electricalLayers = layerStack.Layers
            .Where(x => x.IsEnabled && x.IsShared && x.TypeId.IsElectricalLayerTypeId()).ToList();
        var topElectricalLayer = electricalLayers?.FirstOrDefault();
        if (topElectricalLayer?.LayerId == layer.LayerId)
        {
            return true;
        }

        var bottomElectricalLayer = electricalLayers?.LastOrDefault();
        if (bottomElectricalLayer?.LayerId == layer.LayerId)
        {
            return true;
        }

        // From here on, only an enabled layer present in this stack can still count as outer.
        var currentLayer = layerStack.Layers.ContainsKey(layer.Id) ? layerStack.Layers.GetByKey(layer.Id) : null;
        if (currentLayer is not { IsEnabled: true })
        {
            return false;
        }

        var currentIndex = layerStack.Layers.IndexByKey(layer.Id);
        if (topElectricalLayer is not null &&
            layerStack.Layers.IndexByKey(topElectricalLayer.Id) > currentIndex)
        {
            return true;
        }

        if (bottomElectricalLayer is not null &&
            layerStack.Layers.IndexByKey(bottomElectricalLayer.Id) < currentIndex)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Counts stacks holding an enabled layer with this id and returns true as soon as a second one
    /// is found. In single-layer mode the default stack is not counted.
    /// </summary>
    private bool IsUsedInSeveralStacks(LayerId layerId)
    {
        var stackCount = 0;
        foreach (var stack in Document.Stackup.Stacks)
        {
            if (Document.IsSingleLayerMode && Document.Stackup.DefaultStack == stack)
            {
                continue;
            }

            var layer = stack.Layers.ContainsKey(layerId.Id) ? stack.Layers.GetByKey(layerId.Id) : null;
            if (layer is { IsEnabled: true })
            {
                stackCount++;
                if (stackCount > 1)
                {
                    return true;
                }
            }
        }

        return false;
    }

    #endregion

    #endregion

    #region Protected Methods    

    #region Insert Layer

    /// <summary>
    /// Returns null when the insert may proceed, otherwise a message. The checks run in order. The
    /// stack must exist, and a given reference layer must be in it. The type must be known to the
    /// layer schema, and it must be, or derive from, a type the stack allows.
    /// </summary>
    protected string ValidateInsertDefaultLayerOperation(IStackup stackup, string name, Guid layerTypeId,
        Guid stackId, Guid? refLayerId, bool insertBefore)
    {
        var stack = stackup.Stacks.Dictionary.GetOrDefault(stackId);
        if (stack is null)
        {
            return $"Stack not found: {stackId}";
        }

        if (refLayerId.HasValue && !stack.Layers.ContainsKey(refLayerId.Value))
        {
            return $"Reference layer not found: {refLayerId.Value}";
        }

        var layerType = Document.LayerSchema.GetTypeMetadata(layerTypeId);
        if (layerType is null)
        {
            return $"Layer type not found: {layerTypeId}";
        }

        if (!stack.LayerStackInfo.GetAvailableLayerTypesForStack().Any(t => layerType.IsOfType(t.Id)))
        {
            return $"Layer of type {layerType} is not allowed for specified stack";
        }
        
        // Extra rule for a solder mask placed next to an overlay: it may not go before the top
        // overlay or after the bottom one. A reference layer that is not an overlay needs no
        // further check, so null is returned at once.
        if (refLayerId.HasValue && layerType.IsSolderMask())
        {
            var refLayer = stack.Layers.FirstOrDefault(x => x.Id == refLayerId);
            if (refLayer is null || !refLayer.IsOverlay())
            {
                return null;
            }

            if (stack.LayerStackInfo.TopOverlayLayer == refLayer && insertBefore)
            {
                return $"Layer of type {layerType} can't be inserted before Top Overlay";
            }

            if (stack.LayerStackInfo.BotOverlayLayer == refLayer && !insertBefore)
            {
                return $"Layer of type {layerType} can't be inserted after Bottom Overlay";
            }
        }
        
        return null;
    }

    /// <summary>
    /// InsertDefaultLayerImpl creates the layer with default data and raises OnLayerInserted. Then,
    /// when addIsolatorIfNeeded is set and ShouldIsolateLayer agrees, isolation is added on both
    /// sides. A null layer is passed back unchanged.
    /// </summary>
    protected virtual ILayer InsertDefaultLayerOperation(StackupDataModel stackupDataModel,
        string name, Guid layerTypeId,
        Guid stackId, Guid? refLayerId, bool insertBefore, bool isCheckInsertion, Guid? layerId = null, bool addIsolatorIfNeeded = true)
    {
        var layer = InsertDefaultLayerImpl(
            stackupDataModel, name, layerTypeId, stackId, refLayerId, insertBefore, isCheckInsertion, false, layerId);
        
        if (layer is not null && addIsolatorIfNeeded && ShouldIsolateLayer(layer))
        {
            EnsureLayerIsolatedImpl(stackupDataModel, layer);
        }

        return layer;
    }

    /// <summary>
    /// By default, electric layers need isolation. EnsureLayerIsolatedImpl uses the same predicate
    /// to find the neighbour to separate from, so an override changes both which layers get
    /// isolation and which layers they are isolated from.
    /// </summary>
    protected virtual bool ShouldIsolateLayer(ILayer layer)
    {
        return layer.IsElectric();
    }

    /// <summary>
    /// Same checks as the default-insert validation, using layerData.TypeId. Two more checks cover
    /// the supplied id: it must not be Guid.Empty and must not already exist in the target stack.
    /// Ids in other stacks are not checked.
    /// </summary>
    protected string ValidateInsertLayerOperation(IStackup stackup, ILayerData layerData, Guid stackId,
        Guid? refLayerId, bool insertBefore)
    {
        var stack = stackup.Stacks.Dictionary.GetOrDefault(stackId);
        if (stack is null)
        {
            return $"Stack not found: {stackId}";
        }

        if (refLayerId.HasValue && !stack.Layers.ContainsKey(refLayerId.Value))
        {
            return $"Reference layer not found: {refLayerId.Value}";
        }

        var layerType = Document.LayerSchema.GetTypeMetadata(layerData.TypeId);
        if (layerType is null)
        {
            return $"Layer type not found: {layerData.TypeId}";
        }

        if (!stack.LayerStackInfo.GetAvailableLayerTypesForStack().Any(t => layerType.IsOfType(t.Id)))
        {
            return $"Layer of type {layerType} is not allowed for specified stack";
        }

        if (layerData.Id == Guid.Empty)
        {
            return "Layer id can not be empty";
        }

        if (stack.Layers.ContainsKey(layerData.Id))
        {
            return $"Duplicate layer id: {layerData.Id}";
        }

        return null;
    }

    /// <summary>
    /// Inserts a default layer carrying the caller's name, type and id, then overwrites its
    /// properties with layerData through UpdateLayerImpl. That call can throw
    /// OperationCanceledByUserException. Isolation is added last, after the data has been applied.
    /// </summary>
    protected virtual ILayer InsertLayerOperation(StackupDataModel stackupDataModel,
        ILayerData layerData, Guid stackId, Guid? refLayerId, bool insertBefore, bool addIsolatorIfNeeded = true)
    {
        var layer = InsertDefaultLayerImpl(
            stackupDataModel, layerData.Name, layerData.TypeId, stackId, refLayerId, insertBefore, false, false, layerData.Id);
        UpdateLayerImpl(stackupDataModel, layer.LayerId, layerData);
        
        if (layer is not null && addIsolatorIfNeeded && ShouldIsolateLayer(layer))
        {
            EnsureLayerIsolatedImpl(stackupDataModel, layer);
        }
        
        return layer;
    }

    /// <summary>
    /// Adds one check to the usual insert checks: a type for which SelectIntelliAddLayerHandler
    /// returns null is reported as unsupported.
    /// </summary>
    protected string ValidateIntelliAddLayerOperation(IStackup stackup, Guid layerTypeId, Guid stackId,
        Guid? refLayerId)
    {
        var stack = stackup.Stacks.Dictionary.GetOrDefault(stackId);
        if (stack is null)
        {
            return $"Stack not found: {stackId}";
        }

        if (refLayerId.HasValue && !stack.Layers.ContainsKey(refLayerId.Value))
        {
            return $"Reference layer not found: {refLayerId.Value}";
        }

        var layerType = Document.LayerSchema.GetTypeMetadata(layerTypeId);
        if (layerType is null)
        {
            return $"Layer type not found: {layerTypeId}";
        }

        if (!stack.LayerStackInfo.GetAvailableLayerTypesForStack().Any(t => layerType.IsOfType(t.Id)))
        {
            return $"Layer of type {layerType} is not allowed for specified stack";
        }

        if (SelectIntelliAddLayerHandler(stackup, layerType, stackId, refLayerId) == null)
        {
            return "Operation is not supported";
        }

        return null;
    }

    /// <summary>
    /// Precondition: ValidateIntelliAddLayerOperation has passed, so a handler exists. The handler
    /// is invoked directly and its layer, possibly null, is returned.
    /// </summary>
    protected virtual ILayer IntelliAddLayerOperation(StackupDataModel stackupDataModel, Guid layerTypeId,
        Guid stackId, Guid? refLayerId, bool isCheckInsertion)
    {
        var layerType = Document.LayerSchema.GetTypeMetadata(layerTypeId);
        var handler = SelectIntelliAddLayerHandler(stackupDataModel.Stackup, layerType, stackId, refLayerId);
        return handler(stackupDataModel, layerType, stackId, refLayerId, isCheckInsertion);
    }

    /// <summary>
    /// The first matching test wins, so the order matters. Bikini coverlay is tested before
    /// overlay, and surface finish before the general electric test, so a finish gets the plating
    /// handler. Cores and stiffeners share one handler, as do prepregs and adhesives. Unmatched
    /// types yield null.
    /// </summary>
    protected virtual Func<StackupDataModel, ITypeMetadata, Guid, Guid?, bool, ILayer> SelectIntelliAddLayerHandler(
        IStackup stackup, ITypeMetadata layerType, Guid stackId, Guid? refLayerId)
    {
        if (layerType.IsBikiniCoverlay())
        {
            return IntelliAddBikiniLayerImpl;
        }

        if (layerType.IsOverlay())
        {
            return IntelliAddOverlayLayerImpl;
        }

        if (layerType.IsSolderMask())
        {
            return IntelliAddSolderMaskLayerImpl;
        }

        if (layerType.IsSurfaceFinish())
        {
            return IntelliAddConductivePlatingLayerImpl;
        }

        if (layerType.IsElectric())
        {
            return IntelliAddConductiveLayerImpl;
        }

        if (layerType.IsIsolationCore() || layerType.IsStiffener())
        {
            return IntelliAddCoreLayerImpl;
        }

        if (layerType.IsIsolationPrepreg() || layerType.IsAdhesive())
        {
            return IntelliAddPrepregLayerImpl;
        }

        return null;
    }

    #endregion

    #region Move Layer

    /// <summary>
    /// Only checks that the stack, the moved layer and the reference layer all exist in that one
    /// stack. Whether the new position is acceptable is left to the before/after comparison in
    /// CanMoveLayer.
    /// </summary>
    protected string ValidateMoveLayerOperation(IStackup stackup, LayerId layerId, Guid refLayerId, bool insertBefore)
    {
        var stack = stackup.Stacks.Dictionary.GetOrDefault(layerId.StackId);
        if (stack is null)
        {
            return $"Stack not found: {layerId.StackId}";
        }

        var layer = stack.Layers.Dictionary.GetOrDefault(layerId.Id);
        if (layer is null)
        {
            return $"ILayer not found: {layerId}";
        }

        if (!stack.Layers.ContainsKey(refLayerId))
        {
            return $"Reference layer not found: {refLayerId}";
        }

        return null;
    }

    /// <summary>
    /// Thin override point over MoveLayerImpl. The intelli-move handlers call it for every step and
    /// undo, so an override affects them too.
    /// </summary>
    protected virtual bool MoveLayerOperation(StackupDataModel stackupDataModel, LayerId layerId, Guid refLayerId,
        bool insertBefore)
    {
        return MoveLayerImpl(stackupDataModel, layerId, refLayerId, insertBefore);
    }

    /// <summary>
    /// Checks that the stack and the layer exist and that the selected handler is not null.
    /// </summary>
    protected string ValidateMoveLayerOnePositionUpOperation(IStackup stackup, LayerId layerId)
    {
        var stack = stackup.Stacks.Dictionary.GetOrDefault(layerId.StackId);
        if (stack is null)
        {
            return $"Stack not found: {layerId.StackId}";
        }

        var layer = stack.Layers.Dictionary.GetOrDefault(layerId.Id);
        if (layer is null)
        {
            return $"ILayer not found: {layerId}";
        }

        if (SelectIntelliMoveLayerUpHandler(stackup, layerId) == null)
        {
            return "Operation is not supported";
        }

        return null;
    }

    /// <summary>
    /// Selects the handler and invokes it at once; the selector in this class always returns the
    /// generic one-step move.
    /// </summary>
    protected virtual bool MoveLayerOnePositionUpOperation(StackupDataModel stackupDataModel, LayerId layerId)
    {
        return SelectMoveLayerOnePositionUpHandler(stackupDataModel.Stackup, layerId)(stackupDataModel, layerId);
    }

    /// <summary>
    /// Override point for type-specific one-step moves; a handler returns false when it moved
    /// nothing.
    /// </summary>
    protected virtual Func<StackupDataModel, LayerId, bool> SelectMoveLayerOnePositionUpHandler(
        IStackup stackup, LayerId layerId)
    {
        return GenericMoveLayerOnePositionUpImpl;
    }

    /// <summary>
    /// Checks that the stack and the layer exist and that the selected handler is not null.
    /// </summary>
    protected string ValidateMoveLayerOnePositionDownOperation(IStackup stackup, LayerId layerId)
    {
        var stack = stackup.Stacks.Dictionary.GetOrDefault(layerId.StackId);
        if (stack is null)
        {
            return $"Stack not found: {layerId.StackId}";
        }

        var layer = stack.Layers.Dictionary.GetOrDefault(layerId.Id);
        if (layer is null)
        {
            return $"ILayer not found: {layerId}";
        }

        if (SelectIntelliMoveLayerDownHandler(stackup, layerId) == null)
        {
            return "Operation is not supported";
        }

        return null;
    }

    /// <summary>
    /// Selects the one-step-down handler and invokes it at once on the given model.
    /// </summary>
    protected virtual bool MoveLayerOnePositionDownOperation(StackupDataModel stackupDataModel, LayerId layerId)
    {
        return SelectMoveLayerOnePositionDownHandler(stackupDataModel.Stackup, layerId)(stackupDataModel, layerId);
    }

    /// <summary>
    /// Override point for type-specific one-step downward moves; the base returns the generic
    /// implementation.
    /// </summary>
    protected virtual Func<StackupDataModel, LayerId, bool> SelectMoveLayerOnePositionDownHandler(
        IStackup stackup, LayerId layerId)
    {
        return GenericMoveLayerOnePositionDownImpl;
    }

    /// <summary>
    /// Checks that the stack and the layer exist and that an intelli-move-up handler is available.
    /// </summary>
    protected string ValidateIntelliMoveLayerUpOperation(IStackup stackup, LayerId layerId)
    {
        var stack = stackup.Stacks.Dictionary.GetOrDefault(layerId.StackId);
        if (stack is null)
        {
            return $"Stack not found: {layerId.StackId}";
        }

        var layer = stack.Layers.Dictionary.GetOrDefault(layerId.Id);
        if (layer is null)
        {
            return $"ILayer not found: {layerId}";
        }

        if (SelectIntelliMoveLayerUpHandler(stackup, layerId) == null)
        {
            return "Operation is not supported";
        }

        return null;
    }

    /// <summary>
    /// Resolves the handler for this layer and runs it; the handler's flag is the operation's
    /// result.
    /// </summary>
    protected virtual bool IntelliMoveLayerUpOperation(StackupDataModel stackupDataModel, LayerId layerId)
    {
        return SelectIntelliMoveLayerUpHandler(stackupDataModel.Stackup, layerId)(stackupDataModel, layerId);
    }

    /// <summary>
    /// Override point; the base always returns GenericIntelliMoveLayerUpImpl.
    /// </summary>
    protected virtual Func<StackupDataModel, LayerId, bool> SelectIntelliMoveLayerUpHandler(
        IStackup stackup, LayerId layerId)
    {
        return GenericIntelliMoveLayerUpImpl;
    }

    /// <summary>
    /// Checks that the stack and the layer exist and that an intelli-move-down handler is
    /// available.
    /// </summary>
    protected string ValidateIntelliMoveLayerDownOperation(IStackup stackup, LayerId layerId)
    {
        var stack = stackup.Stacks.Dictionary.GetOrDefault(layerId.StackId);
        if (stack is null)
        {
            return $"Stack not found: {layerId.StackId}";
        }

        var layer = stack.Layers.Dictionary.GetOrDefault(layerId.Id);
        if (layer is null)
        {
            return $"ILayer not found: {layerId}";
        }

        if (SelectIntelliMoveLayerDownHandler(stackup, layerId) == null)
        {
            return "Operation is not supported";
        }

        return null;
    }

    /// <summary>
    /// Resolves the downward handler and runs it on the given model.
    /// </summary>
    protected virtual bool IntelliMoveLayerDownOperation(StackupDataModel stackupDataModel, LayerId layerId)
    {
        return SelectIntelliMoveLayerDownHandler(stackupDataModel.Stackup, layerId)(stackupDataModel, layerId);
    }

    /// <summary>
    /// Override point; the base always returns GenericIntelliMoveLayerDownImpl.
    /// </summary>
    protected virtual Func<StackupDataModel, LayerId, bool> SelectIntelliMoveLayerDownHandler(
        IStackup stackup, LayerId layerId)
    {
        return GenericIntelliMoveLayerDownImpl;
    }

    #endregion

    #region Edit Properties

    /// <summary>
    /// Has the final say after CanEditProperty has excluded unknown and read-only properties; in
    /// this class every remaining property is editable.
    /// </summary>
    protected virtual bool CanEditPropertyImpl(IStackup stackup, ILayer layer, IPropertyMetadata property)
    {
        return true;
    }

    /// <summary>
    /// Checks the stack, the layer named by layerData.Id, and that the new type is known and
    /// allowed for the stack. Whether the type suits the layer's position is checked later in
    /// UpdateLayerImpl, which then leaves layerData unapplied.
    /// </summary>
    protected virtual string ValidateUpdateLayerOperation(IStackup stackup, ILayerData layerData, Guid stackId)
    {
        var stack = stackup.Stacks.Dictionary.GetOrDefault(stackId);
        if (stack is null)
        {
            return $"Stack not found: {stackId}";
        }

        var layer = stack.Layers.Dictionary.GetOrDefault(layerData.Id);
        if (layer is null)
        {
            return $"ILayer not found: {layerData.Id}";
        }

        var newLayerType = Document.LayerSchema.GetTypeMetadata(layerData.TypeId);
        if (newLayerType is null)
        {
            return $"Layer type not found: {layerData.TypeId}";
        }

        if (!stack.LayerStackInfo.GetAvailableLayerTypesForStack().Any(t => newLayerType.IsOfType(t.Id)))
        {
            return $"Layer of type {newLayerType} is not allowed for specified stack";
        }

        return null;
    }

    /// <summary>
    /// Always reports success. Failures come as exceptions from UpdateLayerImpl, which propagate
    /// out of UpdateLayer before the scope is completed.
    /// </summary>
    protected virtual bool UpdateLayerOperation(StackupDataModel stackupDataModel,
        ILayerData layerData, Guid stackId, EditorSettings settings)
    {
        UpdateLayerImpl(stackupDataModel, new LayerId(layerData.Id, stackId), layerData, settings);
        return true;
    }

    #endregion

    #region Delete Layer

    /// <summary>
    /// Requires the stack and the layer to exist and IsLayerNotRemovable to be false; the base rule
    /// never refuses removal.
    /// </summary>
    protected string ValidateDeleteLayerOperation(IStackup stackup, LayerId layerId)
    {
        var stack = stackup.Stacks.Dictionary.GetOrDefault(layerId.StackId);
        if (stack is null)
        {
            return $"Stack not found: {layerId.StackId}";
        }

        var layer = stack.Layers.Dictionary.GetOrDefault(layerId.Id);
        if (layer is null)
        {
            return $"ILayer not found: {layerId.Id}";
        }

        if (IsLayerNotRemovable(stack.LayerStackInfo, layer))
        {
            return $"ILayer is not removable: {layer}";
        }

        return null;
    }

    /// <summary>
    /// With validation true this is a trial run, as CanDeleteLayer uses on a clone. DeleteLayerImpl
    /// then leaves feature flags alone and may refuse the last-layer case.
    /// </summary>
    public bool DeleteLayerOperation(
        StackupDataModel stackupDataModel, LayerId layerId, bool ignoreShared, bool validation = false)
    {
        return DeleteLayerImpl(stackupDataModel, layerId, ignoreShared, validation);
    }

    #endregion

    #region Layer Implementation

    /// <summary>
    /// Places the layer at the requested position and fills it with StackupInfoService's default
    /// data. Then it raises OnLayerInserted unless supressNotification is set. layerId, when given,
    /// becomes the new layer's id.
    /// </summary>
    protected virtual ILayer InsertDefaultLayerImpl(
        StackupDataModel stackupDataModel, string name, Guid layerTypeId, Guid stackId,
        Guid? refLayerId, bool insertBefore, bool isCheckInsertion, bool supressNotification = false, Guid? layerId = null)
    {
        var stackup = stackupDataModel.Stackup;
        var layer = stackupDataModel.InsertLayer(stackId, layerId, layerTypeId, refLayerId, insertBefore);
        // The default data is requested by the new layer's LayerId, so it can only be fetched
        // after the layer exists in the stack.
        var layerData = StackupInfoService.GetDefaultLayerData(stackup, layer.LayerId);
        using (var scope = stackupDataModel.NewUpdateLayerScope())
        {
            stackupDataModel.UpdateLayer(scope, layer.LayerId, layerData, false);
        }

        if (!supressNotification)
        {
            OnLayerInserted(stackupDataModel, layer.LayerId);
        }

        return layer;
    }

    /// <summary>
    /// Tries the position before the reference layer, then the one after, taking the first one
    /// CanInsertDefaultLayer accepts. That check clones the document's current stackup rather than
    /// using stackupDataModel. If both positions are refused, null is returned.
    /// </summary>
    protected virtual ILayer IntelliAddBikiniLayerImpl(
        StackupDataModel stackupDataModel,
        ITypeMetadata layerType, Guid stackId, Guid? refLayerId, bool isCheckInsertion)
    {
        if (CanInsertDefaultLayer(layerType.Id, stackId, refLayerId, true))
        {
            return InsertDefaultLayerImpl(
                stackupDataModel, null, layerType.Id, stackId, refLayerId, true, isCheckInsertion);
        }

        if (CanInsertDefaultLayer(layerType.Id, stackId, refLayerId, false))
        {
            return InsertDefaultLayerImpl(
                stackupDataModel, null, layerType.Id, stackId, refLayerId, false, isCheckInsertion);
        }

        return null;
    }

    /// <summary>
    /// Adds whichever of the top and bottom overlays is missing. The top one uses no reference
    /// layer with insertBefore true, and the bottom one insertBefore false. Returns the top overlay
    /// if created, else the bottom one, or null when both already exist.
    /// </summary>
    protected virtual ILayer IntelliAddOverlayLayerImpl(
        StackupDataModel stackupDataModel,
        ITypeMetadata layerType, Guid stackId, Guid? refLayerId, bool isCheckInsertion)
    {
        var stackInfo = stackupDataModel.Stackup.GetLayerStackInfo(stackId);

        ILayer topOverlay = null;
        if (stackInfo.TopOverlayLayer == null)
        {
            topOverlay = InsertDefaultLayerImpl(
                stackupDataModel, null, layerType.Id, stackId, null, true, isCheckInsertion);
        }

        ILayer botOverlay = null;
        if (stackInfo.BotOverlayLayer == null)
        {
            botOverlay = InsertDefaultLayerImpl(
                stackupDataModel, null, layerType.Id, stackId, null, false, isCheckInsertion);
        }

        return topOverlay ?? botOverlay;
    }

    protected virtual ILayer IntelliAddSolderMaskLayerImpl(
        StackupDataModel stackupDataModel,
        ITypeMetadata layerType, Guid stackId, Guid? refLayerId, bool isCheckInsertion)
    {
        var stackInfo = stackupDataModel.Stackup.GetLayerStackInfo(stackId);

        ILayer topSolderMask = null;
        if (stackInfo.TopSolderMaskLayer == null)
        {
            // The top mask goes before the first main layer. If a surface finish sits directly
            // above that layer, the finish becomes the reference, so the mask lands above it. With
            // no main layer but some top outer layers, the mask goes after the last of them. With
            // neither, no reference is used.
            var refLayer = stackInfo.FirstMainLayer;
            var refInsertBefore = true;
            if (refLayer != null)
            {
                var refNext = refLayer.GetLayerAbove();
                if (refNext != null && refNext.IsSurfaceFinish())
                {
                    refLayer = refNext;
                }
            }
            else if (stackInfo.TopOuterLayers.Count > 0)
            {
                refLayer = stackInfo.TopOuterLayers.LastOrDefault();
                refInsertBefore = false;
            }

            topSolderMask = InsertDefaultLayerImpl(
                stackupDataModel, null, layerType.Id, stackId, refLayer?.Id, refInsertBefore, isCheckInsertion);
        }

        ILayer botSolderMask = null;
        if (stackInfo.BotSolderMaskLayer == null)
        {
            // Mirror of the top case. The bottom mask goes after the last main layer, or after a
            // surface finish directly below it. Failing that, it goes before the first bottom
            // outer layer, or is inserted without a reference.
            var refLayer = stackInfo.LastMainLayer;
            var refInsertBefore = false;
            if (refLayer != null)
            {
                var refNext = refLayer.GetLayerBelow();
                if (refNext != null && refNext.IsSurfaceFinish())
                {
                    refLayer = refNext;
                }
            }
            else if (stackInfo.BotOuterLayers.Count > 0)
            {
                refLayer = stackInfo.BotOuterLayers.FirstOrDefault();
                refInsertBefore = true;
            }

            botSolderMask = InsertDefaultLayerImpl(
                stackupDataModel, null, layerType.Id, stackId, refLayer?.Id, refInsertBefore, isCheckInsertion);
        }

        return topSolderMask ?? botSolderMask;
    }

    protected virtual ILayer IntelliAddConductivePlatingLayerImpl(
        StackupDataModel stackupDataModel,
        ITypeMetadata layerType, Guid stackId, Guid? refLayerId, bool isCheckInsertion)
    {
        var stackup = stackupDataModel.Stackup;
        var stackInfo = stackup.GetLayerStackInfo(stackId);

        ILayer firstLayer = null;
        ILayer lastLayer = null;
        ILayer layer = null;

        // Checks the layer directly above the top electric layer and the one directly below the
        // bottom electric layer. A surface finish in either place counts as an existing outer
        // finish.
        var topAdhesiveLayer = stackInfo.TopElectricLayer?.GetLayerAbove();
        var surfaceFinishAbove = topAdhesiveLayer != null && topAdhesiveLayer.IsSurfaceFinish() ? topAdhesiveLayer : null;
        var botAdhesiveLayer = stackInfo.BotElectricLayer?.GetLayerBelow();
        var surfaceFinishBelow = botAdhesiveLayer != null && botAdhesiveLayer.IsSurfaceFinish() ? botAdhesiveLayer : null;
        
        // With no outer finish on either side, one finish is added before the top electric layer
        // and one after the bottom electric layer, without an isolation step. Otherwise a
        // reference layer is needed, and without one nothing is added.
        if (surfaceFinishBelow is null && surfaceFinishAbove is null)
        {
            if (stackInfo.TopElectricLayer != null)
            {
                firstLayer = InsertDefaultLayerImpl(stackupDataModel, null, layerType.Id, stackId,
                                                    stackInfo.TopElectricLayer.Id, true, isCheckInsertion);
            }

            if (stackInfo.BotElectricLayer != null)
            {
                lastLayer = InsertDefaultLayerImpl(stackupDataModel, null, layerType.Id, stackId,
                                                   stackInfo.BotElectricLayer.Id, false, isCheckInsertion);
            }
        }

        else if (refLayerId.HasValue)
        {
            var refLayer = stackup.GetLayer(new LayerId(refLayerId.Value, stackId));
            // Only an electric reference is handled. The finish goes on the side away from an
            // adjacent core: after the reference when a core is above it, before it when a core is
            // below. With no adjacent core, the master index decides. Example: mid index 4, master
            // index 2 gives before; index 6 gives after.
            if (refLayer.IsElectric())
            {
                var refNext = refLayer.GetLayerAbove();
                var refPrev = refLayer.GetLayerBelow();
                if (refNext != null && refNext.IsIsolationCore())
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id,
                                                        false, isCheckInsertion, null, true);
                }
                else if (refPrev != null && refPrev.IsIsolationCore())
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id,
                                                        true, isCheckInsertion, null, true);
                }
                else
                {
                    var index = stackInfo.GetMasterLayerIndex(refLayerId.Value);
                    if (index <= stackInfo.MasterStackMidIndex)
                    {
                        layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id,
                                                            true, isCheckInsertion, null, true);
                    }
                    else
                    {
                        layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id,
                                                            false, isCheckInsertion, null, true);
                    }
                }
            }
        }

        // Priority of the result: the top finish, then the bottom finish, then the one placed
        // relative to the reference.
        return firstLayer ?? lastLayer ?? layer;
    }

    protected virtual ILayer IntelliAddConductiveLayerImpl(
        StackupDataModel stackupDataModel,
        ITypeMetadata layerType, Guid stackId, Guid? refLayerId, bool isCheckInsertion)
    {
        var stackup = stackupDataModel.Stackup;
        var stackInfo = stackup.GetLayerStackInfo(stackId);

        ILayer firstLayer = null;
        ILayer lastLayer = null;
        ILayer layer = null;

        // A stack without a top electric layer gets one first. Only when the top exists but the
        // bottom is missing is a bottom one added. The reference layer is used only when both
        // exist.
        if (stackInfo.TopElectricLayer == null)
        {
            // Top placement tries three options in turn: before the first main layer, after the
            // last top outer layer, or, with no reference at all, with insertBefore true.
            if (stackInfo.FirstMainLayer != null)
            {
                firstLayer = InsertDefaultLayerImpl(
                    stackupDataModel, null, layerType.Id, stackId, stackInfo.FirstMainLayer.Id, true, isCheckInsertion);
            }
            else
            {
                var nextRefLayer = stackInfo.TopOuterLayers.LastOrDefault();
                if (nextRefLayer is not null)
                {
                    firstLayer = InsertDefaultLayerImpl(
                        stackupDataModel, null, layerType.Id, stackId, nextRefLayer.Id, false, isCheckInsertion);
                }
                else
                {
                    firstLayer = InsertDefaultLayerImpl(
                        stackupDataModel, null, layerType.Id, stackId, null, true, isCheckInsertion);
                }
            }
        }
        else if (stackInfo.BotElectricLayer == null)
        {
            if (stackInfo.LastMainLayer != null)
            {
                lastLayer = InsertDefaultLayerImpl(
                    stackupDataModel, null, layerType.Id, stackId, stackInfo.LastMainLayer.Id, false, isCheckInsertion);
            }
            else
            {
                var nextRefLayer = stackInfo.BotOuterLayers.FirstOrDefault();
                if (nextRefLayer is not null)
                {
                    lastLayer = InsertDefaultLayerImpl(
                        stackupDataModel, null, layerType.Id, stackId, nextRefLayer.Id, true, isCheckInsertion);
                }
                else
                {
                    lastLayer = InsertDefaultLayerImpl(
                        stackupDataModel, null, layerType.Id, stackId, null, false, isCheckInsertion);
                }
            }
        }
        else if (refLayerId.HasValue)
        {
            // A reference among the top or bottom outer layers is replaced by the top or bottom
            // electric layer, so placement is decided relative to the outermost copper on that
            // side.
            var refLayer = stackup.GetLayer(new LayerId(refLayerId.Value, stackId));
            if (stackInfo.TopOuterLayers.Contains(refLayer))
            {
                refLayer = stackInfo.TopElectricLayer;
            }
            else if (stackInfo.BotOuterLayers.Contains(refLayer))
            {
                refLayer = stackInfo.BotElectricLayer;
            }

            if (refLayer is not null)
            {
                // The outermost electric layers get the new copper on their inner side: after the
                // top one, before the bottom one.
                if (refLayer.IsElectric())
                {
                    if (refLayer == stackInfo.TopElectricLayer)
                    {
                        layer = InsertDefaultLayerOperation(
                            stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false, isCheckInsertion, null, true);
                    }
                    else if (refLayer == stackInfo.BotElectricLayer)
                    {
                        layer = InsertDefaultLayerOperation(
                            stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true, isCheckInsertion, null, true);
                    }
                    else
                    {
                        // For an inner electric reference, the new layer goes to the side that is
                        // not a core. It goes before when only the layer below is a core, and
                        // after when only the layer above is. In every other case the master-index
                        // half decides.
                        var refPrev = refLayer.GetLayerAbove();
                        var refNext = refLayer.GetLayerBelow();
                        if (refPrev != null && refNext != null && !refPrev.IsIsolationCore() &&
                            refNext.IsIsolationCore())
                        {
                            layer = InsertDefaultLayerOperation(
                                stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true, isCheckInsertion, null, true);
                        }
                        else if (refPrev != null && refNext != null && refPrev.IsIsolationCore() &&
                                 !refNext.IsIsolationCore())
                        {
                            layer = InsertDefaultLayerOperation(
                                stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false, isCheckInsertion, null, true);
                        }
                        else
                        {
                            var index = stackInfo.GetMasterLayerIndex(refLayerId.Value);
                            if (index <= stackInfo.MasterStackMidIndex)
                            {
                                layer = InsertDefaultLayerOperation(
                                    stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true, isCheckInsertion, null, true);
                            }
                            else
                            {
                                layer = InsertDefaultLayerOperation(
                                    stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false, isCheckInsertion, null, true);
                            }
                        }
                    }
                }
                else if (refLayer.IsIsolation())
                {
                    // For an isolation reference, the new layer goes to its non-electric side. It
                    // goes before when only the layer below is electric, and after when only the
                    // layer above is. Otherwise the master-index half decides.
                    var refPrev = refLayer.GetLayerAbove();
                    var refNext = refLayer.GetLayerBelow();
                    if (refPrev != null && refNext != null && !refPrev.IsElectric() && refNext.IsElectric())
                    {
                        layer = InsertDefaultLayerOperation(
                            stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true, isCheckInsertion, null, true);
                    }
                    else if (refPrev != null && refNext != null && refPrev.IsElectric() && !refNext.IsElectric())
                    {
                        layer = InsertDefaultLayerOperation(
                            stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false, isCheckInsertion, null, true);
                    }
                    else
                    {
                        var index = stackInfo.GetMasterLayerIndex(refLayerId.Value);
                        if (index <= stackInfo.MasterStackMidIndex)
                        {
                            layer = InsertDefaultLayerOperation(
                                stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true, isCheckInsertion, null, true);
                        }
                        else
                        {
                            layer = InsertDefaultLayerOperation(
                                stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false, isCheckInsertion, null, true);
                        }
                    }
                }
            }
        }

        // Each created layer is passed through isolation here. Layers from
        // InsertDefaultLayerOperation are already isolated, and EnsureLayerIsolatedImpl adds
        // nothing where isolation already lies between neighbours, so no second dielectric
        // appears. The first and last layers, inserted through InsertDefaultLayerImpl, get their
        // isolation only here.
        if (firstLayer is not null && ShouldIsolateLayer(firstLayer))
        {
            EnsureLayerIsolatedImpl(stackupDataModel, firstLayer);
        }
        if (lastLayer is not null && ShouldIsolateLayer(lastLayer))
        {
            EnsureLayerIsolatedImpl(stackupDataModel, lastLayer);
        }
        if (layer is not null && ShouldIsolateLayer(layer))
        {
            EnsureLayerIsolatedImpl(stackupDataModel, layer);
        }
        
        return firstLayer ?? lastLayer ?? layer;
    }

    protected virtual ILayer IntelliAddPrepregLayerImpl(
        StackupDataModel stackupDataModel,
        ITypeMetadata layerType, Guid stackId, Guid? refLayerId, bool isCheckInsertion)
    {
        var stackup = stackupDataModel.Stackup;
        var stackInfo = stackup.GetLayerStackInfo(stackId);

        ILayer layer = null;
        // Without a reference id, or with one not among the stack info's layers, nothing is
        // inserted and null is returned.
        var refLayer = refLayerId.HasValue
            ? stackInfo.Layers.Where(l => l.Id == refLayerId.Value).FirstOrDefault()
            : null;
        if (refLayer is not null)
        {
            if (stackInfo.TopOuterLayers.Contains(refLayer))
            {
                refLayer = stackInfo.TopElectricLayer;
            }
            else if (stackInfo.BotOuterLayers.Contains(refLayer))
            {
                refLayer = stackInfo.BotElectricLayer;
            }

            // Neighbours are read by position in the stack's layer list. The first position has no
            // layer above it and the last none below, which rules out the neighbour-based
            // branches.
            var stack = stackup.Stacks.GetByKey(stackId);
            var index = stack.Layers.IndexByKey(refLayer.Id);
            var refPrev = index > 0
                ? stack.Layers[index - 1]
                : null;
            var refNext = index < stack.Layers.Count - 1
                ? stack.Layers[index + 1]
                : null;

            // Next to the outermost electric layers, the prepreg goes inward: after the top one,
            // before the bottom one.
            if (refLayer == stackInfo.TopElectricLayer)
            {
                layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false,
                    isCheckInsertion, null, true);
            }
            else if (refLayer == stackInfo.BotElectricLayer)
            {
                layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true,
                    isCheckInsertion, null, true);
            }
            else if (refLayer.IsElectric())
            {
                // For an inner electric reference the prepreg avoids the core side, as in the
                // conductive handler. Otherwise it goes before at or above MasterStackMidIndex and
                // after beyond it.
                if (refPrev != null && refNext != null && !refPrev.IsIsolationCore() && refNext.IsIsolationCore())
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id,
                        true, isCheckInsertion, null, true);
                }
                else if (refPrev != null && refNext != null && refPrev.IsIsolationCore() && !refNext.IsIsolationCore())
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false,
                        isCheckInsertion, null, true);
                }
                else if (index <= stackInfo.MasterStackMidIndex)
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true,
                        isCheckInsertion, null, true);
                }
                else
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false,
                        isCheckInsertion, null, true);
                }
            }
            else if (refLayer.IsIsolationCore())
            {
                // Beside a core, the prepreg goes on a non-electric side, trying above first. When
                // neither neighbour qualifies, nothing is inserted and null is returned.
                if (refPrev != null && !refPrev.IsElectric())
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true,
                        isCheckInsertion, null, true);
                }
                else if (refNext != null && !refNext.IsElectric())
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id,
                        false, isCheckInsertion, null, true);
                }
            }
            else if (refLayer.IsIsolationPrepreg())
            {
                // Beside a prepreg, the new one goes on the non-electric side when exactly one
                // neighbour is electric; otherwise the index compared with MasterStackMidIndex
                // decides.
                if (refPrev != null && refNext != null && !refPrev.IsElectric() && refNext.IsElectric())
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id,
                        true, isCheckInsertion, null, true);
                }
                else if (refPrev != null && refNext != null && refPrev.IsElectric() && !refNext.IsElectric())
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id,
                        false, isCheckInsertion, null, true);
                }
                else if (index <= stackInfo.MasterStackMidIndex)
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true,
                        isCheckInsertion, null, true);
                }
                else
                {
                    layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false,
                        isCheckInsertion, null, true);
                }
            }
        }

        return layer;
    }

    /// <summary>
    /// Core and stiffener placement ignores neighbours. Next to the outermost electric layers, the
    /// new layer goes inward. Otherwise it goes before the reference when the master index is at or
    /// below the mid index, and after it beyond.
    /// </summary>
    protected virtual ILayer IntelliAddCoreLayerImpl(
        StackupDataModel stackupDataModel,
        ITypeMetadata layerType, Guid stackId, Guid? refLayerId, bool isCheckInsertion)
    {
        var stackup = stackupDataModel.Stackup;
        var stackInfo = stackup.GetLayerStackInfo(stackId);

        ILayer layer = null;
        var refLayer = refLayerId.HasValue
            ? stackInfo.Layers.Where(l => l.Id == refLayerId.Value).FirstOrDefault()
            : null;
        if (refLayer is not null)
        {
            if (stackInfo.TopOuterLayers.Contains(refLayer))
            {
                refLayer = stackInfo.TopElectricLayer;
            }
            else if (stackInfo.BotOuterLayers.Contains(refLayer))
            {
                refLayer = stackInfo.BotElectricLayer;
            }

            var stack = stackup.Stacks.GetByKey(stackId);
            var index = stackInfo.GetMasterLayerIndex(refLayer.Id);
            if (refLayer == stackInfo.TopElectricLayer)
            {
                layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false,
                    isCheckInsertion, null, true);
            }
            else if (refLayer == stackInfo.BotElectricLayer)
            {
                layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true,
                    isCheckInsertion, null, true);
            }
            else if (index <= stackInfo.MasterStackMidIndex)
            {
                layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, true,
                    isCheckInsertion, null, true);
            }
            else
            {
                layer = InsertDefaultLayerOperation(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false,
                    isCheckInsertion, null, true);
            }
        }

        return layer;
    }

    /// <summary>
    /// Finds the nearest layer above, and the nearest below, that also satisfies
    /// ShouldIsolateLayer. Where such a layer exists and no isolation layer lies between it and
    /// layerToIsolate, a default isolation layer is inserted next to layerToIsolate. Example: two
    /// copper layers with nothing between get one dielectric; an existing prepreg between them
    /// means nothing is added.
    /// </summary>
    protected virtual void EnsureLayerIsolatedImpl(StackupDataModel stackupDataModel, ILayer layerToIsolate)
    {
        var stackup = stackupDataModel.Stackup;
        var stackId = layerToIsolate.LayerId.StackId;
        var stackInfo = stackup.GetLayerStackInfo(stackId);
        var isolationLayerTypeId = StackupInfoService.GetDefaultIsolationLayerTypeId();

        var prevLayer = layerToIsolate.GetLayerAbove(false, ShouldIsolateLayer);
        if (prevLayer != null && !stackInfo.GetLayersBetween(prevLayer.Id, layerToIsolate.Id, true).Any(l => l.IsIsolation()))
        {
            // Goes through InsertDefaultLayerOperation with addIsolatorIfNeeded true, so the new
            // isolation layer would itself be isolated if ShouldIsolateLayer returned true for it.
            InsertDefaultLayerOperation(stackupDataModel, null, isolationLayerTypeId, stackId,
                                        layerToIsolate.Id, true, false, null, true);
        }

        var nextLayer = layerToIsolate.GetLayerBelow(false, ShouldIsolateLayer);
        if (nextLayer != null && !stackInfo.GetLayersBetween(nextLayer.Id, layerToIsolate.Id, true).Any(l => l.IsIsolation()))
        {
            InsertDefaultLayerOperation(stackupDataModel, null, isolationLayerTypeId, stackId,
                                        layerToIsolate.Id, false, false, null, true);
        }
    }

    /// <summary>
    /// Delegates to the data model, whose result is the move's success flag.
    /// </summary>
    protected virtual bool MoveLayerImpl(StackupDataModel stackupDataModel, LayerId layerId,
        Guid refLayerId, bool insertBefore)
    {
        return stackupDataModel.MoveLayer(layerId.StackId, layerId.Id, refLayerId, insertBefore);
    }

    /// <summary>
    /// Moves the layer before the layer directly above it, which swaps the two. The topmost layer
    /// has nothing above it and yields false.
    /// </summary>
    protected virtual bool GenericMoveLayerOnePositionUpImpl(StackupDataModel stackupDataModel, LayerId layerId)
    {
        var layer = stackupDataModel.Stackup.GetLayer(layerId);
        var prevLayer = layer.GetLayerAbove();
        if (prevLayer is null)
        {
            return false;
        }

        return stackupDataModel.MoveLayer(layerId.StackId, layerId.Id, prevLayer.Id, true);
    }

    /// <summary>
    /// Moves the layer after the layer directly below it; the bottom layer yields false.
    /// </summary>
    protected virtual bool GenericMoveLayerOnePositionDownImpl(StackupDataModel stackupDataModel, LayerId layerId)
    {
        var layer = stackupDataModel.Stackup.GetLayer(layerId);
        var nextLayer = layer.GetLayerBelow();
        if (nextLayer is null)
        {
            return false;
        }

        return stackupDataModel.MoveLayer(layerId.StackId, layerId.Id, nextLayer.Id, false);
    }
    /// <summary>
    /// Renames only while the single-layer-mode feature is active. The compatibility swap in the
    /// intelli moves uses it to relabel the partner layer Top Side or Bottom Side.
    /// </summary>
    private void UpdateLayerNameForSingleLayerMode(StackupDataModel stackupDataModel, LayerId layerId, string layerName)
    {
        if (stackupDataModel.Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(
                FeatureDescriptors.SingleLayerModeFeature.Id))
        {
            using var scope = stackupDataModel.NewUpdateLayerScope();
            stackupDataModel.UpdateLayerName(scope, layerId, layerName);
        }
    }


    /// <summary>
    /// Moves a layer up one step, undoing the move when the stackup gets worse, and falls back to
    /// swapping with a compatible layer further up. Each attempt is checked with
    /// IsStackupTransformationValid against the infos captured at entry. Each undo reverses both
    /// the layer move and the move of its linked surface finish.
    /// </summary>
    protected virtual bool GenericIntelliMoveLayerUpImpl(StackupDataModel stackupDataModel, LayerId layerId)
    {
        var stackup = stackupDataModel.Stackup;
        var stackId = layerId.StackId;
        var stackInfo = stackup.GetLayerStackInfo(stackId);
        var stackInfos = stackup.GetLayerStackInfos();
        var layer = stackup.GetLayer(layerId);

        // The concrete Layer is needed to read CopperOrientation. For any other ILayer it is null,
        // which turns off the linked-finish handling below.
        var dataLayer = layer as Layer;
        var index = stackInfo.Layers.FirstIndexWhere(l => l.Id == layerId.Id);

        var prevLayer = layer.GetLayerAbove();
        if (prevLayer is null)
        {
            return false;
        }

        // A surface finish may not move up past the bottom electric layer. It also stays in place
        // when the layer below it is electric with CopperOrientation Above.
        if (layer.IsSurfaceFinish())
        {
            if (stackInfo.BotElectricLayer == prevLayer)
            {
                return false;
            }

            var belowElectricLayer = layer.GetLayerBelow();
            if (belowElectricLayer is not null && belowElectricLayer.IsElectric())
            {
                var dataBelowElectricLayer = belowElectricLayer as Layer;
                if (dataBelowElectricLayer is not null && dataBelowElectricLayer.Properties.ContainsKey("CopperOrientation")
                                                       && dataBelowElectricLayer.GetCooperOrientation() ==
                                                       CopperOrientation.Above)
                {
                    return false;
                }
            }
        }

        // In a symmetric stack the move is confined to the half holding the layer. An index below
        // the mid index uses 0..mid, and any other index uses mid..last. Example: 9 layers, mid 4,
        // index 2 gives zone 0..4.
        int layerZoneStartIndex = 0,
            layerZoneEndIndex = stackInfo.Layers.Count - 1;
        if (stackInfo.IsSymmetric)
        {
            if (index < stackInfo.MasterStackMidIndex)
            {
                layerZoneEndIndex = stackInfo.MasterStackMidIndex;
            }
            else
            {
                layerZoneStartIndex = stackInfo.MasterStackMidIndex;
            }
        }

        ILayer surfaceFinishLayer = null;
        // An electric layer takes its surface finish along. When Document.IsRigidFlex2 is set and
        // there are several stacks, each stack after the first has its info refreshed. A layer
        // that is the top or bottom electric layer of any of them is not moved.
        if (layer.IsElectric())
        {
            surfaceFinishLayer = stackupDataModel.TryGetSurfaceFinishLayer(layerId.StackId, layerId.Id);
            if (Document.IsRigidFlex2 && stackup.Stacks.Count > 1)
            {
                foreach (var otherStack in stackup.Stacks.Skip(1))
                {
                    stackupDataModel.UpdateLayerStackInfo(otherStack);
                    if (otherStack.LayerStackInfo.TopElectricLayer?.Id == layerId.Id ||
                        otherStack.LayerStackInfo.BotElectricLayer?.Id == layerId.Id)
                    {
                        return false;
                    }
                }
            }
        }

        if ((index >= layerZoneStartIndex && index <= layerZoneEndIndex) || index == -1)
        {
            // When a surface finish moves above an electric layer, that layer's orientation is
            // first set to Above. It is set back to Below if the move is undone.
            var belowElectricLayer = prevLayer != null && prevLayer.IsElectric() ? prevLayer : null;
            if (belowElectricLayer != null && layer.IsSurfaceFinish())
            {
                // global change affects stackInfo, need check rigid-flex mode
                stackupDataModel.UpdateLayerOrientation(stackInfo, belowElectricLayer.Id, CopperOrientation.Above);
            }

            // Copper whose orientation is Above has its finish directly above it, so the reference
            // becomes the layer above the finish. The copper then moves past its own finish.
            if (surfaceFinishLayer != null && dataLayer != null &&
                dataLayer.Properties.ContainsKey("CopperOrientation"))
            {
                prevLayer = (dataLayer.GetCooperOrientation() == CopperOrientation.Above)
                    ? surfaceFinishLayer.GetLayerAbove()
                    : prevLayer;
            }

            // Moves the layer, then puts the linked finish back on its orientation side, and
            // accepts the result if the stackup is still valid. Otherwise the layer is moved back
            // after the same reference.
            MoveLayerOperation(stackupDataModel, layerId, prevLayer.Id, true);
            MoveLinkedLayerOperation(stackupDataModel, layerId, surfaceFinishLayer, dataLayer);

            if (IsStackupTransformationValid(stackInfos, stackup.GetLayerStackInfos()))
            {
                return true;
            }

            if (belowElectricLayer != null && layer.IsSurfaceFinish())
            {
                stackupDataModel.UpdateLayerOrientation(stackInfo, belowElectricLayer.Id, CopperOrientation.Below);
            }

            MoveLayerOperation(stackupDataModel, layerId, prevLayer.Id, false);
            MoveLinkedLayerOperation(stackupDataModel, layerId, surfaceFinishLayer, dataLayer);
        }

        // Surface finishes have no fallback after a rejected simple move.
        if (layer.IsSurfaceFinish())
        {
            return false;
        }

        // Fallback: find the nearest layer above that shares the layer's first group whose name
        // starts with Compatibility, skipping the symmetric mid layer. A layer without such a
        // group cannot use the fallback.
        var compatibilityGroup = layer.GetFirstGroupStartsWith("Compatibility");
        if (String.IsNullOrEmpty(compatibilityGroup))
        {
            return false;
        }

        var shouldBeMovedLayerAbove = layer
            .GetLayersAbove(false, (l) => l.BelongsToGroup(compatibilityGroup)
                                          && l != stackInfo.MasterStackMidLayer).FirstOrDefault();
        if (shouldBeMovedLayerAbove != null)
        {
            // The layer goes before the partner, and the partner goes after prevLayer, so the two
            // trade places; in single-layer mode the partner is renamed Bottom Side. If the result
            // is invalid, both moves are reversed, the finish is placed with inverted orientation,
            // and the partner is renamed Top Side.
            MoveLayerOperation(stackupDataModel, layerId, shouldBeMovedLayerAbove.Id, true);
            MoveLayerOperation(stackupDataModel, shouldBeMovedLayerAbove.LayerId, prevLayer.Id, false);
            MoveLinkedLayerOperation(stackupDataModel, layerId, surfaceFinishLayer, dataLayer);
            UpdateLayerNameForSingleLayerMode(stackupDataModel, shouldBeMovedLayerAbove.LayerId, "Bottom Side");
            if (IsStackupTransformationValid(stackInfos, stackup.GetLayerStackInfos()))
            {
                return true;
            }
            MoveLayerOperation(stackupDataModel, shouldBeMovedLayerAbove.LayerId, layerId.Id, false);
            MoveLayerOperation(stackupDataModel, layerId, prevLayer.Id, false);
            MoveLinkedLayerOperation(stackupDataModel, layerId, surfaceFinishLayer, dataLayer, true);
            UpdateLayerNameForSingleLayerMode(stackupDataModel, shouldBeMovedLayerAbove.LayerId, "Top Side");

        }

        return false;
    }

    /// <summary>
    /// Mirror of GenericIntelliMoveLayerUpImpl, with above and below, before and after, and the
    /// Above and Below orientations exchanged. Here the neighbours are read through the stackup
    /// instead of the layer.
    /// </summary>
    protected virtual bool GenericIntelliMoveLayerDownImpl(StackupDataModel stackupDataModel, LayerId layerId)
    {
        var stackup = stackupDataModel.Stackup;
        var stackId = layerId.StackId;
        var stackInfo = stackup.GetLayerStackInfo(stackId);
        var stackInfos = stackup.GetLayerStackInfos();
        var layer = stackup.GetLayer(layerId);
        var dataLayer = layer as Layer;

        var index = stackInfo.Layers.FirstIndexWhere(l => l.Id == layerId.Id);

        var nextLayer = stackup.GetLayerBelow(layerId);
        if (nextLayer is null)
        {
            return false;
        }

        // A surface finish may not move down past the top electric layer. It also stays in place
        // when the layer above it is electric with CopperOrientation Below.
        if (layer.IsSurfaceFinish())
        {
            if (stackInfo.TopElectricLayer == nextLayer)
            {
                return false;
            }

            var aboveElectricLayer = stackup.GetLayerAbove(layerId);
            if (aboveElectricLayer is not null && aboveElectricLayer.IsElectric())
            {
                var dataAboveElectricLayer = aboveElectricLayer as Layer;
                if (dataAboveElectricLayer is not null && dataAboveElectricLayer.Properties.ContainsKey("CopperOrientation")
                                                       && dataAboveElectricLayer.GetCooperOrientation() ==
                                                       CopperOrientation.Below)
                {
                    return false;
                }
            }
        }

        int layerZoneStartIndex = 0,
            layerZoneEndIndex = stackInfo.Layers.Count - 1;
        // In a symmetric stack an index beyond the mid index uses zone mid..last, and any other
        // index uses 0..mid.
        if (stackInfo.IsSymmetric)
        {
            if (index > stackInfo.MasterStackMidIndex)
            {
                layerZoneStartIndex = stackInfo.MasterStackMidIndex;
            }
            else
            {
                layerZoneEndIndex = stackInfo.MasterStackMidIndex;
            }
        }

        Layer surfaceFinishLayer = null;
        if (layer.IsElectric())
        {
            surfaceFinishLayer = stackupDataModel.TryGetSurfaceFinishLayer(layerId.StackId, layerId.Id) as Layer;
            if (Document.IsRigidFlex2 && stackup.Stacks.Count > 1)
            {
                foreach (var otherStack in stackup.Stacks.Skip(1))
                {
                    stackupDataModel.UpdateLayerStackInfo(otherStack);
                    if (otherStack.LayerStackInfo.TopElectricLayer?.Id == layerId.Id ||
                        otherStack.LayerStackInfo.BotElectricLayer?.Id == layerId.Id)
                    {
                        return false;
                    }
                }
            }
        }

        if ((index >= layerZoneStartIndex && index <= layerZoneEndIndex) || index == -1)
        {
            var aboveElectricLayer = nextLayer != null && nextLayer.IsElectric() ? nextLayer : null;
            if (aboveElectricLayer != null && layer.IsSurfaceFinish())
            {
                // global change affects stackInfo, need check rigid-flex mode
                stackupDataModel.UpdateLayerOrientation(stackInfo, aboveElectricLayer.Id, CopperOrientation.Below);
            }

            // Copper whose orientation is Below has its finish directly below it, so the reference
            // becomes the layer below the finish.
            if (surfaceFinishLayer != null && dataLayer != null &&
                dataLayer.Properties.ContainsKey("CopperOrientation"))
            {
                nextLayer = (dataLayer.GetCooperOrientation() == CopperOrientation.Below)
                    ? surfaceFinishLayer.GetLayerBelow()
                    : nextLayer;
            }

            MoveLayerOperation(stackupDataModel, layerId, nextLayer.Id, false);
            MoveLinkedLayerOperation(stackupDataModel, layerId, surfaceFinishLayer, dataLayer);

            if (IsStackupTransformationValid(stackInfos, stackup.GetLayerStackInfos()))
            {
                return true;
            }

            if (aboveElectricLayer != null && layer.IsSurfaceFinish())
            {
                stackupDataModel.UpdateLayerOrientation(stackInfo, aboveElectricLayer.Id, CopperOrientation.Above);
            }

            MoveLayerOperation(stackupDataModel, layerId, nextLayer.Id, true);
            MoveLinkedLayerOperation(stackupDataModel, layerId, surfaceFinishLayer, dataLayer);
        }

        if (layer.IsSurfaceFinish())
        {
            return false;
        }

        var compatibilityGroup = layer.GetFirstGroupStartsWith("Compatibility");
        if (String.IsNullOrEmpty(compatibilityGroup))
        {
            return false;
        }

        var shouldBeMovedLayerBelow = layer
            .GetLayersBelow(false, (l) => l.BelongsToGroup(compatibilityGroup)
                                          && l != stackInfo.MasterStackMidLayer).FirstOrDefault();
        if (shouldBeMovedLayerBelow != null)
        {
            // The swap mirrors the upward one. The partner is renamed Top Side in single-layer
            // mode, and renamed Bottom Side if the swap is undone.
            MoveLayerOperation(stackupDataModel, layerId, shouldBeMovedLayerBelow.Id, false);
            MoveLayerOperation(stackupDataModel, shouldBeMovedLayerBelow.LayerId, nextLayer.Id, true);
            MoveLinkedLayerOperation(stackupDataModel, layerId, surfaceFinishLayer, dataLayer);
            UpdateLayerNameForSingleLayerMode(stackupDataModel, shouldBeMovedLayerBelow.LayerId, "Top Side");

            if (IsStackupTransformationValid(stackInfos, stackup.GetLayerStackInfos()))
            {
                return true;
            }
            MoveLayerOperation(stackupDataModel, shouldBeMovedLayerBelow.LayerId, layerId.Id, true);
            MoveLayerOperation(stackupDataModel, layerId, nextLayer.Id, true);
            MoveLinkedLayerOperation(stackupDataModel, layerId, surfaceFinishLayer, dataLayer, true);
            UpdateLayerNameForSingleLayerMode(stackupDataModel, shouldBeMovedLayerBelow.LayerId, "Bottom Side");

        }

        return false;
    }

    /// <summary>
    /// Keeps a surface finish on the side its copper faces. The finish is moved before the layer
    /// when the orientation equals Above (Below when inverted), and after it otherwise. Example:
    /// orientation Above, not inverted, places the finish directly before the copper. Nothing
    /// happens without a linked layer, a concrete Layer, or a CopperOrientation property.
    /// </summary>
    private void MoveLinkedLayerOperation(StackupDataModel stackupDataModel, LayerId layerId, ILayer linkedLayer, Layer electricalLayer, bool inverted = false)
    {
        if (linkedLayer is not null && electricalLayer is not null && electricalLayer.Properties.ContainsKey("CopperOrientation"))
        {
            var checkValue = inverted ? CopperOrientation.Below : CopperOrientation.Above;
            var moveBefore = electricalLayer.GetCooperOrientation() == checkValue;
            MoveLayerOperation(stackupDataModel, linkedLayer.LayerId, layerId.Id, moveBefore);
        }
    }
    /// <summary>
    /// True only when an electric layer with a positive current thickness would get a new thickness
    /// below minThicknessInMils. Both values must parse as LengthValue; anything missing or
    /// unparsable gives false. Example with a minimum of 0.0001 mil: a new value of 0 is refused,
    /// 0.5 mil passes, and a layer already at 0 may be set to 0.
    /// </summary>
    private bool IsThicknessEqualsZero(ILayer layer, ILayerData layerData)
    {
        if (layer is null || !layer.IsElectric() || layerData is null)
        {
            return false;
        }

        if (!layerData.Properties.ContainsKey("Thickness"))
        {
            return false;
        }

        if (!layer.Properties.ContainsKey("Thickness"))
        {
            return false;
        } 
        if (LengthValue.TryParse(layerData.Properties["Thickness"]?.ToString() ?? string.Empty, out var newThicknes))
        {
            if (LengthValue.TryParse(layer.Properties["Thickness"]?.ToString() ?? string.Empty, out var currThicknes))
            {
                if (currThicknes.Value > 0)
                {
                    var actualThicknessInMils =
                        newThicknes.ConvertTo(LengthUnit.Mil).Value;
                    if (actualThicknessInMils < minThicknessInMils)
                    {
                        // thickness < minThickness
                        return true;
                    }
                }
            }
        }

        return false;
    }
    /// <summary>
    /// Applies layerData to an existing layer, then repairs what depends on it: transmission lines,
    /// surface finish placement, material and type. All changes share one update-layer scope, and
    /// OnLayerUpdated runs after it closes. OperationCanceledByUserException reports a too-thin
    /// electric layer or an ordering made worse.
    /// </summary>
    protected virtual void UpdateLayerImpl(StackupDataModel stackupDataModel,
        LayerId layerId, ILayerData layerData, EditorSettings settings = null)
    {
        var layer = stackupDataModel.Stackup.GetLayer(layerId);
        if (layer is null)
        {
            throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));
        }

        if (IsThicknessEqualsZero(layer, layerData))
        {
            throw new OperationCanceledByUserException();
        }

        using (var scope = stackupDataModel.NewUpdateLayerScope())
        {
            // Records the material value, type, neighbours, position-compatible types and ordering
            // error count before the update, so the later steps can compare old and new state.
            var layerMaterialProperty = LayerHelper.GetLayerMaterialProperty(layer.Type);
            var currentMaterial = layerMaterialProperty != null ? layer.Properties.GetOrDefault(layerMaterialProperty.PropertyName) : null;
            var oldLayerType = layer.Type;
            var stackInfo = stackupDataModel.Stackup.GetLayerStackInfo(layerId.StackId);
            var above = layer.GetLayerAbove() as Layer;
            var below = layer.GetLayerBelow() as Layer;
            var compatibleLayerTypes = stackInfo.GetCompatibleLayerTypesForLayer(layerId.Id);
            var oldErrors = stackInfo.GetLayerOrderingErrors().Count();

            var isAdoptingMaterialFired = false;

            // layerData is applied only when its type is compatible with the layer's position.
            // Otherwise the remaining steps run against the unchanged layer.
            if (compatibleLayerTypes.Any(x => x.IsOfType(layerData.TypeId)))
            {
                stackupDataModel.UpdateLayer(scope, layerId, layerData, true);
            }

            // layer.Type is read after the update, so this fires when a signal layer has become a
            // plane, and its transmission lines are disabled.
            if (oldLayerType.IsElectricSignals() && layer.Type.IsElectricPlane())
            {
                stackupDataModel.DisableTransmissionLines(layer.LayerId);
            }

            // For an electric layer next to a surface finish, the finish moves to the side the
            // orientation names. A finish above Below-facing copper goes after it, and a finish
            // below Above-facing copper goes before it. If this raises the ordering error count
            // recorded at the start, the update is cancelled.
            if (((ITypeMetadata)layer.Type).IsElectric())
            {       
                if ((above is not null && above.IsSurfaceFinish() || (below is not null && below.IsSurfaceFinish())) &&
                    layer.Properties.ContainsKey("CopperOrientation"))
                {
                    var currentOrrientation = layer.GetCooperOrientation();
                    if (currentOrrientation == CopperOrientation.Below && above is not null && above.IsSurfaceFinish())
                    {
                        stackupDataModel.MoveLayer(layerId.StackId, above.Id, layerId.Id, false);
                    }

                    if (currentOrrientation == CopperOrientation.Above && below is not null && below.IsSurfaceFinish())
                    {
                        stackupDataModel.MoveLayer(layerId.StackId, below.Id, layerId.Id, true);
                    }

                    var newErrors = stackupDataModel.Stackup.GetLayerStackInfo(layerId.StackId).GetLayerOrderingErrors().Count();
                    if (oldErrors < newErrors)
                    {
                        throw new OperationCanceledByUserException();
                    }
                }
            }
            
            // A surface finish takes its material from layerData's Material entry when that is an
            // EntityReference. That material is then applied without regard to
            // ForceUpdateMaterial.
            if (layer.Type.IsSurfaceFinish())
            {
                var material = layerData.Properties.GetOrDefault("Material");
                if (material is EntityReference er)
                {
                    currentMaterial = er;
                    isAdoptingMaterialFired = true;
                }
            }


            // A referenced material is fetched again only when layerData holds the same reference
            // and ForceUpdateMaterial is set, or when a finish adopted one. Example: current M,
            // layerData M and ForceUpdateMaterial true fetches and reapplies M, possibly changing
            // the type. layerData N skips this step.
            if (currentMaterial is EntityReference newMaterialRef)
            {
                if ((Equals(currentMaterial, layerMaterialProperty != null ? layerData.Properties.GetOrDefault(layerMaterialProperty.PropertyName) : null)
                      && settings?.LayerEditorSettings?.ForceUpdateMaterial is true) || isAdoptingMaterialFired)
                {
                    var entity = Document.MaterialLibrary?.Library.GetEntity(newMaterialRef.Id)
                      ?? Document.DefaultMaterialLibrary?.GetEntity(newMaterialRef.Id);
                    if (entity is not null)
                    {
                        UpdateMaterialImpl(stackupDataModel, layerId, layer, entity, scope);
                    }
                }
            }

            else if (currentMaterial is string currentMaterialName)
            {
                // A material stored as a name is matched by ShortDisplayName, in the document
                // library only, under the same ForceUpdateMaterial rule. The first match is used.
                if (Equals(currentMaterial, layerMaterialProperty != null ? layerData.Properties.GetOrDefault(layerMaterialProperty.PropertyName) : null)
                    && settings?.LayerEditorSettings?.ForceUpdateMaterial is true)
                {
                    var entity = Document.MaterialLibrary?.Library
                        .GetAllEntities().FirstOrDefault(x => x.ShortDisplayName == currentMaterialName);
                    if (entity is not null)
                    {
                        UpdateMaterialImpl(stackupDataModel, layerId, layer, entity, scope);
                    }
                }
            }
            // When the type changed and its material property holds an EntityReference, the old
            // material is checked against the new type. The default material is set if the
            // material's type does not fit the new material property, or if the old and new types
            // are not both isolation.
            if (oldLayerType.Id != ((ITypeDefinition)layer.Type).Id
                && layerMaterialProperty != null && layerMaterialProperty.PropertyType == typeof(EntityReference))
            {
                var materialReference = (EntityReference)currentMaterial;
                var layerMaterialRefName = ((ITypeMetadata)layer.Type).GetSchemaExtension().MaterialRefPropertyName;
                var newLayerMaterialProperty = layer.Type.DefaultProperties.GetByKey(layerMaterialRefName);

                var entity = Document.MaterialLibrary?.Library.GetEntity(materialReference.Id)
                  ?? Document.DefaultMaterialLibrary?.GetEntity(materialReference.Id);
                if (entity is not null)
                {
                    if (newLayerMaterialProperty.ExtensibleTypeId.HasValue)
                    {
                        if (!entity.Type.IsOfType(newLayerMaterialProperty.ExtensibleTypeId.Value) ||
                            !IsLayerTypesCompatible(oldLayerType, layer.Type))
                        {
                            SetDefaultMaterial(stackupDataModel, layerId, scope);
                        }
                    }
                }
            }
        }

        OnLayerUpdated(stackupDataModel, layer.LayerId);
    }

    /// <summary>
    /// The type is adapted before the material is written, so the material lands on a type that
    /// expects it. The type update is skipped when AdoptLayerTypeFromMaterial keeps the current
    /// type.
    /// </summary>
    private void UpdateMaterialImpl(StackupDataModel stackupDataModel, LayerId layerId, ILayer layer, IEntity material, StackupDataModel.UpdateLayerScope updateLayerScope)
    {
        var oldLayerType = layer.Type;
        var newLayerType = AdoptLayerTypeFromMaterial(layer.Type, material);
        if (oldLayerType != newLayerType)
        {
            stackupDataModel.UpdateLayerType(updateLayerScope, layerId, ((ITypeDefinition)newLayerType).Id);
        }

        stackupDataModel.UpdateLayerMaterial(updateLayerScope, layerId, material, false);
    }

    /// <summary>
    /// Asks StackupInfoService for the default material of the layer in its current position;
    /// nothing changes when it returns null.
    /// </summary>
    private void SetDefaultMaterial(StackupDataModel stackupDataModel, LayerId layerId, StackupDataModel.UpdateLayerScope updateLayerScope)
    {
        var material = StackupInfoService?.GetDefaultLayerMaterial(stackupDataModel.Stackup, layerId);
        if (material is not null)
        {
            stackupDataModel.UpdateLayerMaterial(updateLayerScope, layerId, material, false);
        }
    }

    /// <summary>
    /// Keeps the type when its material property already expects the material's type. Otherwise
    /// returns the first derived type whose material property expects it, or the original type if
    /// none does. Example: a type expecting material type A, given a material of type B, switches
    /// to a derived type expecting B if one exists.
    /// </summary>
    protected virtual ITypeMetadata AdoptLayerTypeFromMaterial(ITypeMetadata layerType, IEntity material)
    {
        var layerTypeForMaterial = LayerHelper.GetLayerMaterialProperty(layerType)?.ExtensibleTypeId;
        if (layerTypeForMaterial == null
            || layerTypeForMaterial != material.TypeId)
        {
            var layerTypes = Document.LayerSchema.GetDerivedTypes(layerType.Id);
            foreach (ITypeMetadata schemaLayerType in layerTypes)
            {
                layerTypeForMaterial = LayerHelper.GetLayerMaterialProperty(schemaLayerType)?.ExtensibleTypeId;
                if (layerTypeForMaterial == material.TypeId)
                {
                    return schemaLayerType;
                }
            }
        }
        return layerType;
    }

    /// <summary>
    /// In a symmetric stack the mid layer is fixed; every other layer is movable by this rule.
    /// </summary>
    protected virtual bool IsLayerNotMovable(ILayerStackInfo stackInfo, ILayer layer)
    {
        return stackInfo.IsSymmetric && (layer == stackInfo.MasterStackMidLayer);
    }

    /// <summary>
    /// The base rule allows every layer to be removed; ValidateDeleteLayerOperation rejects a layer
    /// only when an override says so.
    /// </summary>
    protected virtual bool IsLayerNotRemovable(ILayerStackInfo stackInfo, ILayer layer)
    {
        return false;
    }

    /// <summary>
    /// Pairs the infos by position, so both collections must list the stacks in the same order. The
    /// after collection needs at least as many entries as the before one, or ElementAt throws. The
    /// first invalid pair returns false.
    /// </summary>
    protected virtual bool IsStackupTransformationValid(
        IReadOnlyCollection<ILayerStackInfo> stackInfosBefore,
        IReadOnlyCollection<ILayerStackInfo> stackInfosAfter)
    {
        for (int i = 0; i < stackInfosBefore.Count; i++)
        {
            var layerStackInfoBefore = stackInfosBefore.ElementAt(i);
            var layerStackInfoAfter = stackInfosAfter.ElementAt(i);
            if (!IsLayerStackTransformationValid(layerStackInfoBefore, layerStackInfoAfter))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Applies three rules. A non-printed stack whose info has a default stack must keep at least
    /// two electric layers in it. A stack symmetric both before and after must keep its mid layer.
    /// The ordering must be valid or have no more errors than before. Example: 2 errors before and
    /// 3 after is rejected; 3 before and 2 after is accepted.
    /// </summary>
    protected virtual bool IsLayerStackTransformationValid(ILayerStackInfo stackInfoBefore,
        ILayerStackInfo stackInfoAfter)
    {
        var stackAfter = stackInfoAfter.GetDefaultStack();
        if (!stackInfoAfter.IsPrintedType && stackAfter is not null)
        {
            if (stackAfter.Layers.Count(x => x.IsElectric()) < 2)
            {
                return false;
            }
        }

        return (!stackInfoBefore.IsSymmetric || !stackInfoAfter.IsSymmetric ||
                stackInfoBefore.MasterStackMidLayer == stackInfoAfter.MasterStackMidLayer)
               && (stackInfoAfter.IsValidLayerOrdering ||
                   stackInfoAfter.GetLayerOrderingErrors().Count() <= stackInfoBefore.GetLayerOrderingErrors().Count());
    }

    /// <summary>
    /// Deletes a layer, or in one case disables it instead. validation true marks a trial run that
    /// leaves the feature flags alone.
    /// </summary>
    protected virtual bool DeleteLayerImpl(
        StackupDataModel stackupDataModel, LayerId layerId, bool ignoreShared = false, bool validation = false)
    {
        // Refreshes the default stack info first, so the electric-layer count and the top-master
        // test below see the current layers.
        stackupDataModel.Stackup.DefaultStack.LayerStackInfo.CollectInfo();

        // Special case: one stack, exactly two electric layers, the target is one of them, and the
        // single-layer-mode feature is available. The layer is kept but disabled, set to zero
        // thickness and named Top Side or Bottom Side by position. Outside a trial, single-layer
        // mode is toggled, rigid-flex is switched off if active, and the info is refreshed.
        if (stackupDataModel.Stackup?.Stacks.Count == 1 &&
            stackupDataModel.Stackup.DefaultStack?.LayerStackInfo?.ElectricLayers.Count == 2 &&
            stackupDataModel.Stackup.DefaultStack.LayerStackInfo.IsElectricLayer(layerId.Id) &&
            stackupDataModel.Document.FeatureSetManager.Features
                .ContainsKey(FeatureDescriptors.SingleLayerModeFeature.Id))
        {
            using (var scope = stackupDataModel.NewUpdateLayerScope())
            {
                stackupDataModel.UpdateLayerIsEnabled(scope, layerId, false);
                stackupDataModel.UpdateLayerProperty(scope, layerId, "Thickness", LengthValue.Zero, true);
                var layerName =
                    (stackupDataModel.Stackup.DefaultStack.LayerStackInfo.TopElectricMasterLayer.Id == layerId.Id)
                        ? "Top Side"
                        : "Bottom Side";
                stackupDataModel.UpdateLayerName(scope, layerId, layerName);

                if (!validation)
                {
                    stackupDataModel.Document.FeatureSetManager.ToggleFeature(FeatureDescriptors.SingleLayerModeFeature.Id);
                    if (stackupDataModel.Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexFeature.Id))
                    {
                        stackupDataModel.Document.FeatureSetManager.ToggleFeature(FeatureDescriptors.RigidFlexFeature.Id);
                    }
                    stackupDataModel.Stackup.DefaultStack.LayerStackInfo.CollectInfo();
                }
                else if (((IStackupDocument)Document).DocumentDataProvider.IsPcbLibrary &&
                      !stackupDataModel.Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(
                          FeatureDescriptors.SingleLayerModeFeature.Id))
                {
                    // In a trial on a PCB library where single-layer mode is not active, the
                    // deletion is refused and OnLayerDeleted is not raised.
                    return false;
                }
            }
        }
        else if (ignoreShared)
        {
            // ignoreShared selects DeleteLayer(layerId, true); otherwise DeleteSharedLayer handles
            // the removal.
            stackupDataModel.DeleteLayer(layerId, true);
        }
        else
        {
            stackupDataModel.DeleteSharedLayer(layerId);
        }

        // Reached after both the disable path and a real delete, so branch references and the
        // template are refreshed in either case.
        OnLayerDeleted(stackupDataModel, layerId);
        return true;
    }

    #endregion

    #region Component Integration

    /// <summary>
    /// Keeps the stack template in step with inserted layers; derived editors can add further work.
    /// </summary>
    protected virtual void OnLayerInserted(StackupDataModel stackupDataModel, LayerId layerId)
    {
        InsertTemplateIfRequired(stackupDataModel, layerId.StackId);
    }

    /// <summary>
    /// Does nothing in this class. UpdateLayerImpl calls it once its update scope has closed.
    /// </summary>
    protected virtual void OnLayerUpdated(StackupDataModel stackupDataModel, LayerId layerId)
    {
    }

    /// <summary>
    /// Every BranchSectionStack that names the deleted layer as its parent layer or its own layer
    /// has both references cleared. Then the template is refreshed. Stacks of other kinds are left
    /// as they are.
    /// </summary>
    protected virtual void OnLayerDeleted(StackupDataModel stackupDataModel, LayerId layerId)
    {
        var branchSectionStacks = stackupDataModel.Stackup.Branches.SelectMany(x => x.BranchSections)
                                                  .SelectMany(x => x.Stacks).Where(x =>
                                                      x.ParentLayerId == layerId || x.LayerId == layerId)
                                                  .OfType<BranchSectionStack>();
        foreach (var branchSectionStack in branchSectionStacks)
        {
            branchSectionStack.ParentLayerId = null;
            branchSectionStack.LayerId = null;
        }

        InsertTemplateIfRequired(stackupDataModel, layerId.StackId);
    }

    /// <summary>
    /// Only stacks that already have a template are touched. When the data model requires an
    /// individual template, a new one is created and the stack takes its id and name. The flag
    /// passed is true for every stack except the default one. Otherwise the existing template is
    /// updated from the stack.
    /// </summary>
    protected override void InsertTemplateIfRequired(StackupDataModel stackupDataModel, Guid stackId)
    {
        var stack = (LayerStack)stackupDataModel.Stackup.Stacks.Dictionary.GetOrDefault(stackId);
        if (stack is not null)
        {
            if (stack.TemplateId != null)
            {
                if (stackupDataModel.IsIndividualTemplateRequired(stack.TemplateId))
                {
                    var template = stackupDataModel.CreateStackTemplate(stack,
                        !ReferenceEquals(stackupDataModel.Stackup.DefaultStack, stack));
                    if (template is not null)
                    {
                        stack.TemplateId = template.Id;
                        stack.Name = template.Name;
                    }
                }
                else
                {
                    stackupDataModel.UpdateStackTemplate(stack);
                }
            }
        }
    }

    /// <summary>
    /// Runs after a transaction: base processing, the integration editor, then two passes over
    /// layers whose property collections changed. The first pass normalises length values. The
    /// second recalculates foil thickness or weight. Each pass opens its own update-layer scope.
    /// </summary>
    protected override void PostProcessDataChangesImpl(IStackupDataTransactionContext transactionContext)
    {
        base.PostProcessDataChangesImpl(transactionContext);
        Document.IntegrationEditor?.LayerEditorPostProcessChanges(transactionContext);
        var changedLayerPropCollections = transactionContext.TransactionStateTracker.GetAffectedObjects<LayerPropertyCollection>().Select(lpc => lpc.Layer).ToList();
        if (changedLayerPropCollections.Any())
        {
            using (var scope = transactionContext.StackupDataModel.NewUpdateLayerScope())
            {
                foreach (var layer in changedLayerPropCollections)
                {
                    var layerState = transactionContext.TransactionStateTracker.GetState(layer);
                    // Removed layers are skipped; a layer with no tracked state is still
                    // processed.
                    if (layerState is null || !layerState.IsRemoved)
                    {
                        PostProcessLayerChanges(transactionContext, layer, scope);
                    }
                }
            }
        }

        // The second pass considers only foil layer types, including derived types, since IsOfType
        // matches them too.
        var foilLayers = transactionContext.TransactionStateTracker
                                           .GetAffectedObjects<LayerPropertyCollection>()
                                           .Where(lpc => lpc.Layer.Type.IsOfType(StandardLayerSchemaTypes.FoilLayerTypeId))
                                           .Select(lpc => lpc.Layer).ToList();
        if (foilLayers.Any())
        {
            using (var scope = transactionContext.StackupDataModel.NewUpdateLayerScope())
            {
                foreach (var layer in foilLayers)
                {
                    var layerState = transactionContext.TransactionStateTracker.GetState(layer.Properties);
                    // These test whether the type's default properties define Weight and
                    // Thickness, not whether the layer holds values for them.
                    var isWeightPresent = layer.AggregatedProperties.DefaultProperties.ContainsKey("Weight");
                    var isThicknessPresent = layer.AggregatedProperties.DefaultProperties.ContainsKey("Thickness");
                    var materialRefName = ((ITypeMetadata)layer.Type).GetSchemaExtension().MaterialRefPropertyName;

                    // if is add material
                    // and we change material from library 
                    // we must do not to calculate to save changes
                    // because component send updated values thickness weight.
                    var onlyMaterialIsReload = !string.IsNullOrEmpty(materialRefName) &&
                                               layerState.IsDictionaryModified &&
                                               layerState.GetModifiedDictionaryKeys().Contains(materialRefName);

                    // if is add material
                    // and we change material only on a new dialog
                    // we must do not to calculate to save changes
                    // because component don't send updated values thickness weight.
                    var editState = layerState.GetModifiedDictionaryKeys().Any();

                    // Layers whose type defines both properties are skipped when any key was
                    // edited; layers without a tracked edit still go on to the recalculation.
                    var isAllPropertiesPresent = isWeightPresent && isThicknessPresent;
                    if (isAllPropertiesPresent && (editState || onlyMaterialIsReload))
                    {
                        continue;
                    }

                    MassValue? newWeight = null, defaultWeight = null;
                    LengthValue? thickness = null;
                    var wasModifiedWeight = false;
                    
                    var weightMetadata = layer.Type.DefaultProperties.GetByKey("Weight");
                    var thicknessMetadata = layer.Type.DefaultProperties.GetByKey("Thickness");
                    // After an edit, newWeight holds the Weight value from before the transaction,
                    // converted through ounces into a mass. defaultWeight, read below, holds the
                    // current value.
                    if (editState)
                    {
                        var oldWeightValue = layerState.GetOriginalDictionaryValue("Weight");
                        MassOunceValue? oldWeight = (oldWeightValue is null)
                            ? null : (MassOunceValue?)PropertyValueConverter.Convert(oldWeightValue, weightMetadata);
                        MassValue? oldWeightAsMass = oldWeight.HasValue ? (MassValue?)oldWeight.Value : null;
                        newWeight = oldWeightAsMass;
                        wasModifiedWeight = true;
                    }

                    if (layer.Properties.TryGetValue("Weight", out var weight))
                    {
                        var newWeightValue = PropertyValueConverter.Convert(weight, weightMetadata);
                        MassOunceValue? tmpWeight = (MassOunceValue?)(newWeightValue);
                        MassValue? tmpWeightAsMass = tmpWeight.HasValue ? (MassValue?)tmpWeight.Value : null;
                        defaultWeight = tmpWeightAsMass;
                    }
                    
                    // if weight is present then we try to calculate the thikness
                    // if the weight was changed
                    if (layer.Properties.TryGetValue("Thickness", out object thick))
                    {
                        thickness = (LengthValue?)PropertyValueConverter.Convert(thick, thicknessMetadata);
                    }

                    // We calculate thickness only if it not present or
                    // if weight exist and was modified
                    wasModifiedWeight = wasModifiedWeight && (defaultWeight != newWeight);
                    // Example: Weight changed from 1 oz to 2 oz sets Thickness from 2 oz. A layer
                    // with Thickness and an unchanged Weight of 0.05 oz gets Weight recomputed
                    // from Thickness. In a read-only document only the weight branch can run.
                    if (!transactionContext.Document.IsReadOnly && defaultWeight.HasValue &&
                        (wasModifiedWeight || !thickness.HasValue))
                    {
                        transactionContext.StackupDataModel.UpdateLayerProperty(scope, layer.LayerId, "Thickness",
                            CopperWeightToThicknessConverter.WeightToThickness(defaultWeight.Value));
                    }
                    else if (thickness.HasValue && (!defaultWeight.HasValue || defaultWeight < minimumWeight))
                    {
                        // we calculate the weight if it not present or it is less that the miminum possible weight
                        transactionContext.StackupDataModel.UpdateLayerProperty(scope, layer.LayerId, "Weight",
                            CopperWeightToThicknessConverter.ThicknessToWeight(thickness.Value));
                    }

                }
            }
        }
    }

    /// <summary>
    /// Each modified key whose current value is a LengthValue is rewritten in mils, capped at
    /// 214748 and rounded to four decimals. Math.Round uses its default midpoint mode. Example:
    /// 3.14159265 mil becomes 3.1416 mil, and a millimetre value is converted to mils first.
    /// Non-length values and untouched dictionaries are left alone.
    /// </summary>
    private void PostProcessLayerChanges(IStackupDataTransactionContext transactionContext, ILayer layer, StackupDataModel.UpdateLayerScope updateLayerScope)
    {
        var layerTracker = transactionContext?.TransactionStateTracker?.GetState(layer.Properties);
        if (layerTracker is null || layerTracker.IsDictionaryModified == false)
        {
            return;
        }
        
        foreach (var k in layerTracker.GetModifiedDictionaryKeys() ?? Enumerable.Empty<object>())
        {
            var key = k?.ToString();
            if (!string.IsNullOrEmpty(key))
            {
                if (layer.Properties.TryGetValue(key, out var value))
                {
                    if (value is LengthValue length)
                    {
                        var lengthInMils = length.ConvertTo(LengthUnit.Mil);
                        var actualThicknessInMils = lengthInMils.Value;
                        if (actualThicknessInMils > 214748d)
                        {
                            actualThicknessInMils = 214748d;
                        }
                        var newLength = new LengthValue(Math.Round(actualThicknessInMils, 4), LengthUnit.Mil);
                        transactionContext.StackupDataModel.UpdateLayerProperty(updateLayerScope, layer.LayerId, key, newLength, false);
                    }
                }
            }
        }
    }
    #endregion

    #endregion
}
