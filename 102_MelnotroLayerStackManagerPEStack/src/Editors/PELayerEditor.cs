/*
 * Customises layer editing for printed electronics stacks. Adding a conductive or non-conductive
 * printed electronics layer goes through IntelliAddPELayerImpl, which moves the insertion point
 * off outer layers and isolates the new layer. Moving a printed electronics layer up or down, by
 * one position or intelligently, swaps it with the nearest layer in the same "Compatibility"
 * group. A swap is kept only if IsLayerStackTransformationValid accepts the result; otherwise it
 * is reversed. Overlay and solder mask layers are fixed, and component placement cannot be edited.
 */
#region Using Directives
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Events;
using Melnotro.LayerStackManager.Implementation.DataModel.Object;
using Melnotro.LayerStackManager.Implementation.Events;
using Melnotro.LayerStackManager.Implementation.Extensions;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.ExtensibleLibraries.Services;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.Infrastructure.Extensions;
using System.Runtime.InteropServices;

#endregion

namespace Melnotro.LayerStackManager.PEStackup.Editors
{
    internal class PELayerEditor : LayerEditorBase
    {
        public PELayerEditor(IStackupDocumentInternal document) : base(document)
        {
        }

        #region Intelli-add 

        /// <summary>
        /// Conductive and non-conductive printed electronics layer types share one handler, and all
        /// other types use the base selection.
        /// </summary>
        protected override Func<StackupDataModel, ITypeMetadata, Guid, Guid?, bool, ILayer> SelectIntelliAddLayerHandler(IStackup stackup, ITypeMetadata layerType, Guid stackId, Guid? refLayerId)
        {
            if (layerType.IsPEConductiveLayer())
                return IntelliAddPELayerImpl;

            if (layerType.IsPENonConductiveLayer())
                return IntelliAddPELayerImpl;

            return base.SelectIntelliAddLayerHandler(stackup, layerType, stackId, refLayerId);
        }

        /// <summary>
        /// Assumes refLayerId has a value, since it is read with Value to find the reference layer.
        /// </summary>
        private ILayer IntelliAddPELayerImpl(StackupDataModel stackupDataModel, ITypeMetadata layerType, Guid stackId, Guid? refLayerId, bool isCheckInsertion)
        {
            ILayerStackInfo stackInfo = stackupDataModel.Stackup.GetLayerStackInfo(stackId);
            ILayer newLayer = null;
            ILayer refLayer = stackupDataModel.Stackup.GetLayer(new LayerId(refLayerId.Value, stackId));
            // A reference on the bottom outer layers becomes the first main layer, and one on the
            // top outer layers becomes the last main layer. The second check sees the already
            // adjusted layer, so the new layer is always placed against a main layer rather than
            // an outer one.
            if (stackInfo.BotOuterLayers.Contains(refLayer))
                refLayer = stackInfo.FirstMainLayer;
            if (stackInfo.TopOuterLayers.Contains(refLayer))
                refLayer = stackInfo.LastMainLayer;
            // The three trailing false flags are passed unchanged to the base insertion.
            newLayer = InsertDefaultLayerImpl(stackupDataModel, null, layerType.Id, stackId, refLayer.Id, false, false, false);
            // ShouldIsolateLayer returns true for every printed electronics layer, so each such
            // new layer is isolated when the insert succeeds.
            if (newLayer != null && ShouldIsolateLayer(newLayer))
            {
                EnsureLayerIsolatedImpl(stackupDataModel, newLayer);
            }
            return newLayer;
        }

        #endregion

        #region IntelliMove

        /// <summary>
        /// A one-position move of a printed electronics layer uses the same compatibility-group
        /// swap as an intelligent move, and no plain one-step move is made.
        /// </summary>
        protected override Func<StackupDataModel, LayerId, bool> SelectMoveLayerOnePositionUpHandler(IStackup stackup, LayerId layerId)
        {
            ILayer layer = stackup.GetLayer(layerId);
            if (layer != null && layer.IsPELayer())
            {
                return PEIntelliMoveLayerUpImpl;
            }
            else
            {
                return base.SelectMoveLayerOnePositionUpHandler(stackup, layerId);
            }
        }

        protected override Func<StackupDataModel, LayerId, bool> SelectMoveLayerOnePositionDownHandler(IStackup stackup, LayerId layerId)
        {
            ILayer layer = stackup.GetLayer(layerId);
            if (layer != null && layer.IsPELayer())
            {
                return PEIntelliMoveLayerDownImpl;
            }
            else
            {
                return base.SelectMoveLayerOnePositionDownHandler(stackup, layerId);
            }
        }

        protected override Func<StackupDataModel, LayerId, bool> SelectIntelliMoveLayerUpHandler(IStackup stackup, LayerId layerId)
        {
            ILayer layer = stackup.GetLayer(layerId);
            if (layer != null && layer.IsPELayer())
            {
                return PEIntelliMoveLayerUpImpl;
            }
            else
            {
                return base.SelectIntelliMoveLayerUpHandler(stackup, layerId);
            }
        }

        /// <summary>
        /// Returns false with nothing changed when there is no layer above, the layer has no
        /// "Compatibility" group, or no compatible layer is found above. If the swap fails
        /// validation it is undone, and false is returned.
        /// </summary>
        protected virtual bool PEIntelliMoveLayerUpImpl(StackupDataModel stackupDataModel, LayerId layerId)
        {
            IStackup stackup = stackupDataModel.Stackup;
            Guid stackId = layerId.StackId;
            ILayerStackInfo stackInfo = stackup.GetLayerStackInfo(stackId);
            ILayer layer = stackup.GetLayer(layerId);

            ILayer layerAbove = layer.GetLayerAbove();
            if (layerAbove == null)
            {
                return false;
            }

            // Only the first group whose name starts with "Compatibility" is used to find a
            // partner.
            string compatibilityGroup = layer.GetFirstGroupStartsWith("Compatibility");
            if (string.IsNullOrEmpty(compatibilityGroup)) return false;
            // The first match from GetLayersAbove is taken as the partner, and the master stack
            // mid layer is never chosen.
            var candidateLayer = layer.GetLayersAbove().Where(l => l.BelongsToGroup(compatibilityGroup) && l != stackInfo.MasterStackMidLayer).FirstOrDefault();
            if (candidateLayer != null)
            {
                // The first call moves the layer beside the candidate, and the second moves the
                // candidate beside the layer's former upper neighbour, so the two layers trade
                // places.
                MoveLayerOperation(stackupDataModel, layerId, candidateLayer.Id, true);
                MoveLayerOperation(stackupDataModel, candidateLayer.LayerId, layerAbove.Id, false);

                // stackInfo was read before the moves, so the layout before and after the swap can
                // be compared.
                var stackInfoAfter = stackup.GetLayerStackInfo(stackId);
                if (IsLayerStackTransformationValid(stackInfo, stackInfoAfter))
                    return true;
                //Roll back
                MoveLayerOperation(stackupDataModel, candidateLayer.LayerId, layerId.Id, false);
                // The rollback undoes the two moves in reverse order, putting both layers back
                // where they were.
                MoveLayerOperation(stackupDataModel, layerId, layerAbove.Id, false);
            }
            return false;
        }

        protected override Func<StackupDataModel, LayerId, bool> SelectIntelliMoveLayerDownHandler(IStackup stackup, LayerId layerId)
        {
            ILayer layer = stackup.GetLayer(layerId);
            if (layer != null && layer.IsPELayer())
            {
                return PEIntelliMoveLayerDownImpl;
            }
            else
            {
                return base.SelectIntelliMoveLayerDownHandler(stackup, layerId);
            }
        }

        /// <summary>
        /// Mirrors the upward move, using the layer below and the nearest compatible layer below,
        /// with the position flags reversed.
        /// </summary>
        protected virtual bool PEIntelliMoveLayerDownImpl(StackupDataModel stackupDataModel, LayerId layerId)
        {
            IStackup stackup = stackupDataModel.Stackup;
            Guid stackId = layerId.StackId;
            ILayerStackInfo stackInfo = stackup.GetLayerStackInfo(stackId);
            ILayer layer = stackup.GetLayer(layerId);

            ILayer layerBelow = layer.GetLayerBelow();
            if (layerBelow == null)
            {
                return false;
            }

            string compatibilityGroup = layer.GetFirstGroupStartsWith("Compatibility");
            if (string.IsNullOrEmpty(compatibilityGroup)) return false;
            // As with the upward move, the master stack mid layer is never taken as a partner.
            var candidateLayer = layer.GetLayersBelow().Where(l => l.BelongsToGroup(compatibilityGroup) && l != stackInfo.MasterStackMidLayer).FirstOrDefault();
            if (candidateLayer != null)
            {
                MoveLayerOperation(stackupDataModel, layerId, candidateLayer.Id, false);
                MoveLayerOperation(stackupDataModel, candidateLayer.LayerId, layerBelow.Id, true);

                var stackInfoAfter = stackup.GetLayerStackInfo(stackId);
                if (IsLayerStackTransformationValid(stackInfo, stackInfoAfter))
                    return true;
                //Roll back
                MoveLayerOperation(stackupDataModel, candidateLayer.LayerId, layerId.Id, true);
                MoveLayerOperation(stackupDataModel, layerId, layerBelow.Id, true);
            }
            return false;
        }


        #endregion

        /// <summary>
        /// Only narrows the base result: a property the base allows becomes read-only if it is
        /// ComponentPlacement, which the component sets itself after each change.
        /// </summary>
        protected override bool CanEditPropertyImpl(IStackup stackup, ILayer layer, IPropertyMetadata property)
        {
            bool result = base.CanEditPropertyImpl(stackup, layer, property);
            if (result)
            {
                if (property.Id.Name == nameof(ILayer2.ComponentPlacement))
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces the base rule without calling it, so only the top and bottom overlay and solder
        /// mask layers are held in place.
        /// </summary>
        protected override bool IsLayerNotMovable(ILayerStackInfo stackInfo, ILayer layer)
        {
            return
                layer == stackInfo.BotOverlayLayer ||
                layer == stackInfo.TopOverlayLayer ||
                layer == stackInfo.TopSolderMaskLayer ||
                layer == stackInfo.BotSolderMaskLayer;
        }

        /// <summary>
        /// Adds two limits to the base check. The electric layer count may not exceed
        /// Const.MaxSignalLayerCount, and at least two printed electronics layers must remain. For
        /// example, a move that leaves one printed electronics layer is rejected and, in the move
        /// handlers, rolled back.
        /// </summary>
        protected override bool IsLayerStackTransformationValid(ILayerStackInfo stackInfoBefore, ILayerStackInfo stackInfoAfter)
        {
            if (!base.IsLayerStackTransformationValid(stackInfoBefore, stackInfoAfter))
                return false;

            if (stackInfoAfter.ElectricLayers.Count > Const.MaxSignalLayerCount)
                return false;

            if (stackInfoAfter.Layers.Count(c => c.IsPELayer()) < 2)
                return false;

            return true;
        }

        /// <summary>
        /// Every printed electronics layer, conductive or not, is isolated after an intelligent
        /// add.
        /// </summary>
        protected override bool ShouldIsolateLayer(ILayer layer)
        {
            return layer.IsPELayer();
        }
    }
}
