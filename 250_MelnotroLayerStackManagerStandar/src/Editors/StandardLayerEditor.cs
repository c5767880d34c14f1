/*
 * Customises layer editing for the standard stackup by overriding the LayerEditorBase hooks for
 * property editability, movability, stack transformation checks and default layer insertion. The
 * top and bottom electric layers stay fixed: they cannot be moved, and their ComponentPlacement
 * and CopperOrientation properties are locked. A rearrangement is refused when it brings a plane
 * layer to an outer electric position, or when it grows the plane or signal layer count past its
 * limit. Before a surface finish, bikini coverlay or solder mask is inserted, the reference layer
 * is rewritten so the new layer lands at a fitting position. In single layer mode, inserting an
 * electric layer instead switches an outer electric layer back on and toggles that mode.
 */
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using static Melnotro.LayerStackManager.Component.Configuration.FeatureDescriptors;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using Const = Melnotro.LayerStackManager.Const;
using Melnotro.LayerStackManager.StandardStackup.Properties;

namespace Melnotro.LayerStackManager.StandardStackup.Editors;

internal class StandardLayerEditor : LayerEditorBase
{
    public StandardLayerEditor(IStackupDocumentInternal document)
        : base(document)
    {
    }

    /// <summary>
    /// Only narrows the base answer. When the base allows editing, ComponentPlacement and
    /// CopperOrientation become read-only on the stack's top and bottom electric layers and stay
    /// editable on every other layer.
    /// </summary>
    protected override bool CanEditPropertyImpl(IStackup stackup, ILayer layer, IPropertyMetadata property)
    {
        var result = base.CanEditPropertyImpl(stackup, layer, property);

        if (result)
        {
            if (property.Id.Name == "ComponentPlacement" ||
                property.Id.Name == "CopperOrientation")
            {
                // The info is looked up by the layer's own StackId, so the outer layers are those
                // of that layer's stack.
                var stackInfo = stackup.GetLayerStackInfo(layer.LayerId.StackId);
                result = layer != stackInfo.TopElectricLayer && layer != stackInfo.BotElectricLayer;
            }
        }

        return result;
    }

    /// <summary>
    /// Rejects a change only when the count of matching layers ends above maxCount without having
    /// shrunk, so a stack that is already over the limit may still lose layers. With maxCount 16:
    /// 17 to 16 passes, 16 to 17 fails, 18 to 17 passes, and 17 to 17 fails.
    /// </summary>
    private bool IsValidLayerTypesCountTransformationValid(IReadOnlyCollection<ILayer> layersBefore, IReadOnlyCollection<ILayer> layersAfter,
        Func<ILayer, bool> layerTypePredicate, int maxCount)
    {
        var layerCountBefore = layersBefore.Count(layerTypePredicate);
        var layerCountAfter = layersAfter.Count(layerTypePredicate);
        if (layerCountAfter > maxCount && layerCountAfter >= layerCountBefore)
            return false;

        return true;
    }

    /// <summary>
    /// Plane layers are capped at 16 and signal layers at Const.MaxSignalLayerCount, and both
    /// checks must pass.
    /// </summary>
    private bool IsValidLayerTypesCountTransformationValid(IReadOnlyCollection<ILayer> layersBefore, IReadOnlyCollection<ILayer> layersAfter)
    {
        return IsValidLayerTypesCountTransformationValid(layersBefore, layersAfter, x => x.IsElectricPlane(), 16) &&
               IsValidLayerTypesCountTransformationValid(layersBefore, layersAfter, x => x.IsElectricSignals(), Const.MaxSignalLayerCount);
    }

    /// <summary>
    /// Adds to the base rule that the top and bottom electric layers of the stack can never be
    /// moved.
    /// </summary>
    protected override bool IsLayerNotMovable(ILayerStackInfo stackInfo, ILayer layer)
    {
        if (base.IsLayerNotMovable(stackInfo, layer))
            return true;

        return stackInfo.TopElectricLayer == layer ||
               stackInfo.BotElectricLayer == layer;
    }

    /// <summary>
    /// Runs only after the base checks pass. The first and last electric master layers are compared
    /// before and after the change, and a change is refused if either end becomes a different layer
    /// that is an electric plane. An end that stays the same is not checked again, so a plane
    /// already at the edge does not block unrelated edits.
    /// </summary>
    protected override bool IsLayerStackTransformationValid(ILayerStackInfo stackInfoBefore, ILayerStackInfo stackInfoAfter)
    {
        if (!base.IsLayerStackTransformationValid(stackInfoBefore, stackInfoAfter))
            return false;

        {
            var newSide = this.GetMasterTopLayer(stackInfoAfter);
            // A null new side, meaning no electric master layers remain, is not treated as a
            // plane.
            if (this.GetMasterTopLayer(stackInfoBefore) != newSide && newSide != null)
            {
                if (newSide.IsElectricPlane())
                    return false;
            }
        }

        {
            var newSide = this.GetMasterBottomLayer(stackInfoAfter);
            if (this.GetMasterBottomLayer(stackInfoBefore) != newSide && newSide != null)
            {
                if (newSide.IsElectricPlane())
                    return false;
            }
        }

        // The plane and signal count limits are applied to master layers only.
        if (!this.IsValidLayerTypesCountTransformationValid(stackInfoBefore.MasterLayers, stackInfoAfter.MasterLayers))
            return false;

        return true;
    }

    /// <summary>
    /// Rewrites the reference layer for surface finish, bikini coverlay and solder mask types the
    /// same way InsertDefaultLayerImpl does, then calls the base operation with the adjusted
    /// values.
    /// </summary>
    protected override ILayer? InsertDefaultLayerOperation(StackupDataModel stackupDataModel, string name, Guid layerTypeId, Guid stackId, Guid? refLayerId, bool insertBefore, bool isCheckInsertion,
        Guid? layerId = null, bool addIsolatorIfNeeded = true)
    {
        ITypeMetadata type = Document.LayerSchema.GetTypeMetadata(layerTypeId);
        if (type.IsSurfaceFinish())
        {
            // Passed by ref because a prepreg reference flips the insertion side as well as
            // changing the reference.
            refLayerId = ModifyReferenceLayer(stackupDataModel, stackId, refLayerId, ref insertBefore);
        }

        if (type.IsBikiniCoverlay() || type.IsSolderMask())
        {
            // insertBefore is passed by value here, so only the reference layer can change.
            refLayerId = ModifyBikiniReferenceLayer(stackupDataModel, stackId, refLayerId, insertBefore);
        }

        return base.InsertDefaultLayerOperation(stackupDataModel, name, layerTypeId, stackId, refLayerId, insertBefore, isCheckInsertion, layerId, addIsolatorIfNeeded);
    }

    /// <summary>
    /// When this is not a check insertion, the document is in single layer mode and the type is
    /// electric, no layer is created. Instead an existing outer electric master layer is switched
    /// on and returned. Every other case goes to the base insertion after the same reference
    /// rewriting as InsertDefaultLayerOperation. A null result means the user declined or no layer
    /// could be chosen.
    /// </summary>
    protected override ILayer? InsertDefaultLayerImpl(StackupDataModel stackupDataModel, string name, Guid layerTypeId, Guid stackId, Guid? refLayerId, bool insertBefore, bool isCheckInsertion,
        bool supressNotification = false, Guid? layerId = null)
    {
        ITypeMetadata type = Document.LayerSchema.GetTypeMetadata(layerTypeId);
        if (type.IsSurfaceFinish())
        {
            refLayerId = ModifyReferenceLayer(stackupDataModel, stackId, refLayerId, ref insertBefore);
        }

        if (type.IsBikiniCoverlay() || type.IsSolderMask())
        {
            refLayerId = ModifyBikiniReferenceLayer(stackupDataModel, stackId, refLayerId, insertBefore);
        }

        if (!isCheckInsertion && Document.IsSingleLayerMode && type.IsElectric())
        {
            if (Document.IsRigidFlex2)
            {
                // With more than two stacks the user must confirm first, and any answer other than
                // Yes aborts with null.
                if (Document.Stackup.Stacks.Count > 2)
                {
                    var confirmation = Document.InteractiveProcessFactory.CreateFor(
                        new ConfirmationProcessContext(
                            Resources.Validation_Warning_Title,
                            Resources.Validation_Layer_SLM_Insert_Electical));

                    confirmation.Run();

                    if (confirmation.Context.Result != ConfirmationResult.Yes)
                        return null;
                }

                // Reached with two or fewer stacks, or after a Yes, so the rigid-flex advanced
                // feature is toggled on every rigid-flex path that is not aborted.
                Document.FeatureSetManager.ToggleFeature(RigidFlexAdvancedFeature.Id);
            }

            var stackup = stackupDataModel.Stackup;
            var oldProperties = stackup.DefaultStack.LayerStackInfo.TopElectricMasterLayer;
            var oldPropertiesDown = stackup.DefaultStack.LayerStackInfo.BotElectricMasterLayer;

            ILayer layerToDisable;
            LengthValue referenceThickness;
            // If the bottom master layer is enabled and not named "Bottom Side", the top one is
            // chosen and given the bottom's thickness. Otherwise, if the top one is enabled and
            // not named "Top Side", the bottom one is chosen and given the top's thickness. If
            // neither condition holds, nothing changes and null is returned.
            if (oldPropertiesDown.IsEnabled && oldPropertiesDown.Name != "Bottom Side")
            {
                layerToDisable = stackup.DefaultStack.LayerStackInfo.TopElectricMasterLayer;
                referenceThickness = stackup.DefaultStack.LayerStackInfo.BotElectricMasterLayer.Thickness;
            }
            else
            {
                if (oldProperties.IsEnabled && oldProperties.Name != "Top Side")
                {
                    layerToDisable = stackup.DefaultStack.LayerStackInfo.BotElectricMasterLayer;
                    referenceThickness = stackup.DefaultStack.LayerStackInfo.TopElectricMasterLayer.Thickness;
                }
                else
                {
                    return null;
                }
            }

            // The thickness, enable and rename updates all go through the same scope token _ from
            // NewUpdateLayerScope.
            using (var _ = stackupDataModel.NewUpdateLayerScope())
            {
                stackupDataModel.UpdateLayerProperty(_, layerToDisable.LayerId, "Thickness", referenceThickness);
                stackupDataModel.UpdateLayerIsEnabled(_, layerToDisable.LayerId, true);
                stackupDataModel.Document.FeatureSetManager.ToggleFeature(SingleLayerModeFeature.Id);

                // Info is collected again after the enable and the mode toggle so the master
                // layers read below reflect the new state. The names "Top Side" and "Bottom Side"
                // are then replaced with "Top Layer" and "Bottom Layer".
                stackupDataModel.Stackup.DefaultStack.LayerStackInfo.CollectInfo();
                if (stackupDataModel.Stackup.DefaultStack.LayerStackInfo.TopElectricMasterLayer.Name == "Top Side")
                {
                    stackupDataModel.UpdateLayerName(_, stackupDataModel.Stackup.DefaultStack.LayerStackInfo.TopElectricMasterLayer.LayerId, "Top Layer");
                }

                if (stackupDataModel.Stackup.DefaultStack.LayerStackInfo.BotElectricMasterLayer.Name == "Bottom Side")
                {
                    stackupDataModel.UpdateLayerName(_, stackupDataModel.Stackup.DefaultStack.LayerStackInfo.BotElectricMasterLayer.LayerId, "Bottom Layer");
                }
            }

            // The layer that was switched on is returned in place of a newly created one.
            return layerToDisable;
        }
        else
        {
            return base.InsertDefaultLayerImpl(stackupDataModel, name, layerTypeId, stackId, refLayerId, insertBefore, isCheckInsertion, supressNotification, layerId);
        }
    }

    /// <summary>
    /// Adjusts the insertion point of a surface finish. With no reference the result is null. A
    /// missing stack, an isolation core, or any layer that is not a prepreg keeps the reference
    /// unchanged. For a prepreg the side is flipped and the neighbour becomes the reference: before
    /// a prepreg turns into after the layer above it, and after a prepreg turns into before the
    /// layer below it. The result is null when that neighbour does not exist.
    /// </summary>
    private Guid? ModifyReferenceLayer(StackupDataModel stackupDataModel, Guid stackId, Guid? refLayerId, ref bool insertBefore)
    {
        if (!refLayerId.HasValue)
            return null;

        var stack = stackupDataModel.Stackup.Stacks.Dictionary.GetOrDefault(stackId);
        if (stack != null)
        {
            var refLayer = stack.Layers.GetByKey(refLayerId.Value);
            if (refLayer.IsIsolationCore())
            {
                return refLayerId;
            }
            else if (refLayer.IsIsolationPrepreg())
            {
                insertBefore = !insertBefore;
                if (!insertBefore)
                {
                    return refLayer.GetLayerAbove()?.Id;
                }
                else
                {
                    return refLayer.GetLayerBelow()?.Id;
                }
            }

            return refLayerId;
        }
        return refLayerId;
    }

    /// <summary>
    /// Chooses the reference for bikini coverlay and solder mask layers. The top and bottom
    /// references are the first and last non-overlay layers. When no non-overlay layer exists, they
    /// fall back to the outer electric master layers.
    /// </summary>
    private Guid? ModifyBikiniReferenceLayer(StackupDataModel stackupDataModel, Guid stackId, Guid? refLayerId, bool insertBefore)
    {
        var stack = stackupDataModel.Stackup.Stacks.Dictionary.GetOrDefault(stackId);
        if (stack != null)
        {
            var topReferenceLayer = stack.LayerStackInfo.AllLayers.FirstOrDefault(x => !x.IsOverlay()) ?? this.GetMasterTopLayer(stack.LayerStackInfo);
            var bottomReferenceLayer = stack.LayerStackInfo.AllLayers.LastOrDefault(x => !x.IsOverlay()) ?? this.GetMasterBottomLayer(stack.LayerStackInfo);

            if (refLayerId != null)
            {
                var refLayer = stack.LayerStackInfo.GetLayer(refLayerId.Value);
                var refDepth = stack.LayerStackInfo.GetMasterLayerIndex(refLayerId);
                var topDepth = stack.LayerStackInfo.GetMasterLayerIndex(topReferenceLayer);
                var bottomDepth = stack.LayerStackInfo.GetMasterLayerIndex(bottomReferenceLayer);

                // The reference lies above the top reference (a smaller master index), the
                // insertion goes after it, and it is neither solder mask nor coverlay. It is kept
                // as it is, unless a top solder mask already exists, in which case the bottom
                // reference is returned.
                if (
                    ((refDepth < topDepth) && !insertBefore) &&
                    !refLayer.IsSolderMask() && !refLayer.IsBikiniCoverlay())
                {
                    if (stack.LayerStackInfo.TopSolderMaskLayer != null)
                        return bottomReferenceLayer?.Id;

                    return refLayerId;
                }

                // Mirror case below the bottom reference with insertion before it. An existing
                // bottom solder mask redirects the insertion to the bottom reference.
                if (
                    ((bottomDepth < refDepth) && insertBefore) &&
                    !refLayer.IsSolderMask() && !refLayer.IsBikiniCoverlay())
                {
                    if (stack.LayerStackInfo.BotSolderMaskLayer != null)
                        return bottomReferenceLayer?.Id;

                    return refLayerId;
                }

                // In every other case the layer goes after the bottom reference or before the top
                // reference, depending on insertBefore. The same choice is made when no reference
                // was given.
                if (!insertBefore)
                    refLayerId = bottomReferenceLayer?.Id;
                else
                    refLayerId = topReferenceLayer?.Id;
            }
            else
            {
                if (!insertBefore)
                    refLayerId = bottomReferenceLayer?.Id;
                else
                    refLayerId = topReferenceLayer?.Id;
            }
        }
        return refLayerId;
    }

    /// <summary>
    /// First electric master layer, or null when there is none, used as the top side in the
    /// transformation check.
    /// </summary>
    private ILayer? GetMasterTopLayer(ILayerStackInfo stack)
    {
        return stack.MasterLayers.Where(l => l.IsElectric()).ToList().FirstOrDefault();
    }

    /// <summary>
    /// Last electric master layer, or null when there is none, used as the bottom side in the
    /// transformation check.
    /// </summary>
    private ILayer? GetMasterBottomLayer(ILayerStackInfo stack)
    {
        return stack.MasterLayers.Where(l => l.IsElectric()).ToList().LastOrDefault();
    }
}
