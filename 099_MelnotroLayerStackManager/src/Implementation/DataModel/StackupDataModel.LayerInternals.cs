/*
 * Edits layers and via spans on the stackup model, keeping each layer id in step across every
 * stack. Inserts and clones add a layer with the same id at the same index in each stack, and give
 * it a default transmission line per impedance profile. Deletes remove a layer from every stack
 * that holds it. In symmetric stacks, DeleteSharedLayer also removes the mirrored layer and any
 * neighbouring surface finish, then clears span and transmission-line references. With the
 * rigid-flex feature active, MoveLayerImpl moves a layer by deleting it, re-inserting it and
 * restoring its data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Services.ELib;
using Melnotro.LayerStackManager.Services.ImpedanceProfiles;
using Melnotro.Serialization.Abstractions;
using Melnotro.StackupApi;

namespace Melnotro.LayerStackManager.Implementation.DataModel;

public partial class StackupDataModel {
   
   /// <summary>
   /// Looks up the layer once for the whole document and throws ArgumentException if it is unknown.
   /// It then works on each stack that holds the id. The electric-layer checks run only after the
   /// stack has been changed and its info rebuilt.
   /// </summary>
   public void DeleteSharedLayer(LayerId layerId) {
      Layer layer = StackupImpl.GetLayer(layerId);
      if (layer == null) {
         throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));
      }

      foreach (LayerStack stack in StackupImpl.Stacks) {
         if (stack.Layers.ContainsKey(layerId.Id)) {
            ILayerStackInfo stackInfo = Stackup.GetLayerStackInfo(stack.Id);
            // The mirror id comes from stackInfo before anything is removed, so it reflects the
            // layout that still includes the layer. It stays null for non-symmetric stacks.
            Guid? symmetricLayerId = stack.IsSymmetric ? stackInfo.GetSymmetricMasterLayer(layerId.Id)?.Id : null;
            // Both surface-finish lookups must run before removal, because
            // TryGetSurfaceFinishLayer finds the layer by key in the stack. A null
            // symmetricLayerId simply yields null.
            ILayer? surfaceFinishLayer = TryGetSurfaceFinishLayer(stack.Id, layer.Id);
            ILayer? symmetricSurfaceFinishLayer = TryGetSurfaceFinishLayer(stack.Id, symmetricLayerId);
            // Despite its name, this first holds this stack's own copy of the deleted layer, keyed
            // by layerId. It is reused later for the removed mirror.
            Layer? symmetricLayer = stack.Layers.Dictionary.GetOrDefault(layerId.Id);
            Guid? removedSymmetricLayerId = null;

            stack.Layers.RemoveByKey(layerId.Id);
            if (surfaceFinishLayer != null) stack.Layers.RemoveByKey(surfaceFinishLayer.Id);
            // Passes the pre-removal stackInfo. If the deleted layer was the top or bottom
            // electric master, the walk now stops at the next electric layer, because the deleted
            // one is already gone.
            SwitchOffSharedStateIfRequired(stack, stackInfo, symmetricLayer);
            ReMapSectionsIfRequired(symmetricLayer);

            if (symmetricLayerId != null) {
               // The mirror is removed only when the deleted layer is neither the top nor the
               // bottom electric master. For those two layers only the layer itself and its
               // surface finish go.
               if (layer.Id != stackInfo.TopElectricMasterLayer?.Id && layer.Id != stackInfo.BotElectricMasterLayer?.Id) {
                  symmetricLayer = stack.Layers.Dictionary.GetOrDefault(symmetricLayerId.Value);
                  stack.Layers.RemoveByKey(symmetricLayerId.Value);
                  removedSymmetricLayerId = symmetricLayerId;
                  if (symmetricSurfaceFinishLayer != null) stack.Layers.RemoveByKey(symmetricSurfaceFinishLayer.Id);
                  SwitchOffSharedStateIfRequired(stack, stackInfo, symmetricLayer);
                  ReMapSectionsIfRequired(symmetricLayer);
               }
            }

            // Rebuilds stack.LayerStackInfo so the counts below see the stack after removal.
            UpdateLayerStackInfo(stack);
            
            if (!Document.IsSilentMode) {
               // There is no default case. Example: with three electric masters of which only the
               // deleted one was shared, the count is 2, no shared layer remains, and the second
               // message is thrown. Silent mode skips both checks.
               switch (stack.LayerStackInfo.ElectricMasterLayers.Count) {
                  case 0:
                     throw new Exception("It is not possible to remove the last electrical layer for " +
                                       stack.Name);
                  case var _ when stack.LayerStackInfo.ElectricMasterLayers.Count(x => x.IsShared) == 0:
                     throw new Exception("It is not possible to remove the last shared electrical layer for " +
                                       stack.Name);
               }
            }

            // Via and drill spans are kept but lose the endpoint that pointed at the deleted
            // layer. The removed mirrored layer's id is cleared as well.
            foreach (ViaSpan span in stack.ViaSpans) {
               if (span.StartLayerId == layerId.Id || (removedSymmetricLayerId != null && span.StartLayerId == removedSymmetricLayerId)) span.StartLayerId = null;
               if (span.StopLayerId == layerId.Id || (removedSymmetricLayerId != null && span.StopLayerId == removedSymmetricLayerId)) span.StopLayerId = null;
            }
            
            // Drill spans get the same endpoint clearing as via spans.
            foreach (DrillSpan span in stack.DrillSpans) {
               if (span.StartLayerId == layerId.Id || (removedSymmetricLayerId != null && span.StartLayerId == removedSymmetricLayerId)) span.StartLayerId = null;
               if (span.StopLayerId == layerId.Id || (removedSymmetricLayerId != null && span.StopLayerId == removedSymmetricLayerId)) span.StopLayerId = null;
            }

            // TransmissionLines is document-wide, so this runs again for each stack holding the
            // layer. It matches symmetricLayerId whenever the stack is symmetric, even when the
            // mirror was kept.
            StackupImpl.TransmissionLines.RemoveAll(tl => tl.Id.LayerId == layerId.Id || tl.Id.LayerId == symmetricLayerId);
            foreach (TransmissionLine tl in StackupImpl.TransmissionLines) {
               // Lines that survive lose any reference-layer id pointing at the deleted layer or
               // the removed mirror.
               if (tl.BottomRefLayerId == layerId.Id || (removedSymmetricLayerId != null && tl.BottomRefLayerId == removedSymmetricLayerId)) tl.BottomRefLayerId = null;
               if (tl.TopRefLayerId == layerId.Id || (removedSymmetricLayerId != null && tl.TopRefLayerId == removedSymmetricLayerId)) tl.TopRefLayerId = null;
            }
         }
      }
   }

   /// <summary>
   /// Clears IsShared on enabled layers between the outer edge of the stack and the given layer.
   /// The walk starts from the top when the layer's master index is above the top electric master,
   /// and from the bottom when it is below the bottom one. Otherwise nothing changes. The given
   /// layer itself keeps its flag.
   /// </summary>
   private void UnsharedOuterLayers(LayerStack stack, ILayerStackInfo stackInfo, Layer layer) {
      var layerIndex = stackInfo.GetMasterLayerIndex(layer);
      var topIndex = stackInfo.GetMasterLayerIndex(stackInfo.TopElectricMasterLayer!);
      var botIndex = stackInfo.GetMasterLayerIndex(stackInfo.BotElectricMasterLayer!);
            
      var layers = new List<Layer>();

      switch (layerIndex) {
         case var _ when layerIndex < topIndex:
            foreach (Layer l in stack.Layers.Where(x => x.IsEnabled)) {
               if (l == layer) break;
               layers.Add(l);
            }
            break;
         case var _ when layerIndex > botIndex:
            foreach (Layer l in stack.Layers.Where(x => x.IsEnabled).Reverse()) {
               if (l == layer) break;
               layers.Add(l);
            }
            break;
      }

      foreach (Layer outerLayer in layers) {
         outerLayer.IsShared = false;
      }
   }

   /// <summary>
   /// A null layer is a no-op. The loops clear IsShared from the outer edge inward and stop at the
   /// first electric layer, so only the non-electric layers outside the outermost copper lose the
   /// flag.
   /// </summary>
   private void SwitchOffSharedStateIfRequired(LayerStack stack, ILayerStackInfo stackInfo, Layer? layer) {

      if (layer == null) return;
      
      if (stackInfo.TopElectricMasterLayer == layer) {
         foreach (Layer l in stack.Layers.Where(x => x.IsEnabled)) {
            if (l.IsElectric()) break;
            l.IsShared = false;
         }
      }
            
      if (stackInfo.BotElectricMasterLayer == layer) {
         foreach (Layer l in stack.Layers.Where(x => x.IsEnabled).Reverse()) {
            if (l.IsElectric()) break;
            l.IsShared = false;
         }
      }
   }
   
   /// <summary>
   /// Finds the surface-finish layer on the copper side of an electric, enabled layer that has a
   /// CopperOrientation property. Above looks at the layer above; any other orientation looks
   /// below. It returns null for a null id, an unknown stack, a layer that fails those tests, or a
   /// neighbour that is not a surface finish.
   /// </summary>
   public ILayer? TryGetSurfaceFinishLayer(Guid stackId, Guid? layerId) {

      if (layerId == null) return null;
      
      if (!Stackup.Stacks.TryGetByKey(stackId, out ILayerStack? stack)) return null;
      
      if (stack.Layers.GetByKey(layerId.Value) is Layer layer 
          && layer.Type?.IsElectric() == true
          && layer.IsEnabled
          && layer.Properties.ContainsKey("CopperOrientation")) {

         Layer? silkScreenLayer;
         if (LayerHelper.GetCooperOrientation(layer) == CopperOrientation.Above) {
            silkScreenLayer = layer.GetLayerAbove(true);
            return silkScreenLayer != null && silkScreenLayer.IsSurfaceFinish() ? silkScreenLayer : null; 
         }

         silkScreenLayer = layer.GetLayerBelow(true);
         return silkScreenLayer != null && silkScreenLayer.IsSurfaceFinish() ? silkScreenLayer : null;
      }

      return null;
   }

   /// <summary>
   /// Removes the id from every stack and drops its transmission lines. Unlike DeleteSharedLayer,
   /// it does not touch mirrors, surface finishes, spans or reference ids.
   /// </summary>
   private void DeleteLayerImpl(Guid layerId) {
      foreach (LayerStack stack in StackupImpl.Stacks) {
         stack.Layers.RemoveByKey(layerId);
      }
      StackupImpl.TransmissionLines.RemoveAll(tl => tl.Id.LayerId == layerId);
   }

   /// <summary>
   /// The source flags and properties are read from the given stack only. Every stack therefore
   /// gets that stack's IsEnabled and IsShared values, inserted at the same index, which assumes
   /// the stacks list layers in the same order.
   /// </summary>
   private void CloneLayer(int index, Guid srcLayerId, Guid dstLayerId, LayerStack stack) {

      Layer srcLayer = stack.Layers.GetByKey(srcLayerId);
      
      foreach (LayerStack layerStack in StackupImpl.Stacks) {
               
         var layer = new Layer(StackupImpl, dstLayerId, srcLayer.Source) {
            TypeId = srcLayer.TypeId,
            Type = srcLayer.Type,
            StackId = layerStack.Id,
            IsEnabled = srcLayer.IsEnabled,
            IsReadOnly = srcLayer.IsReadOnly,
            IsShared = srcLayer.IsShared
         };

         // Symmetry-independent properties are not copied, and the name is never set here.
         foreach (var kvp in srcLayer.Properties.Where(x => !IsLayerPropertySymmetryIndependent(srcLayer.Type, x.Key))) {
            layer.Properties[kvp.Key] = kvp.Value;
         }

         layerStack.Layers.Insert(index, layer);

         foreach (ImpedanceProfile impedanceProfile in StackupImpl.ImpedanceProfiles) {
            InsertDefaultTransmissionLine(impedanceProfile, layerStack.Id, layer.Id);
         }
      }
   }
   
   /// <summary>
   /// An unknown stackId leaves srcStack null, and the initializer then throws
   /// NullReferenceException. Otherwise the new layer is enabled only in the source stack unless
   /// isEnabled is true.
   /// </summary>
   private void InsertLayerImpl(int index, Guid stackId, Guid layerId, Guid layerTypeId, bool shared = false, bool isEnabled = false) {
      ITypeMetadata typeMetadata = Document.LayerSchema.GetTypeMetadata(layerTypeId);
      LayerStack? srcStack = StackupImpl.Stacks.Dictionary.GetOrDefault(stackId);

      foreach (LayerStack layerStack in StackupImpl.Stacks) {
         var layer = new Layer(StackupImpl, layerId, "StackupDocumentLayerSchema") {
            TypeId = typeMetadata.Id,
            Type = typeMetadata,
            StackId = layerStack.Id,
            IsShared = shared,
            IsEnabled = layerStack.Id == srcStack!.Id || isEnabled
         };

         layerStack.Layers.Insert(index, layer);

         // The test runs after the insert. Example: with Count 6, index 3 qualifies (3 < 4), but
         // index 4 does not even though a next layer exists. An electric layer above the finish is
         // set to Below and one below it to Above, so its copper faces the finish. The aggregated
         // properties are then refreshed.
         if (typeMetadata.IsSurfaceFinish() && index > 0 && index < layerStack.Layers.Count - 2) {
            Layer prevLayer = layerStack.Layers[index - 1];

            if (prevLayer.Type!.IsElectric()) {
               prevLayer.Properties["CopperOrientation"] = CopperOrientation.Below;
               layerStack.Layers.Dictionary.GetOrDefault(prevLayer.Id)?.AggregatedProperties.Update();
            }

            Layer nextLayer = layerStack.Layers[index + 1];

            if (nextLayer.Type!.IsElectric()) {
               nextLayer.Properties["CopperOrientation"] = CopperOrientation.Above;
               layerStack.Layers.Dictionary.GetOrDefault(nextLayer.Id)?.AggregatedProperties.Update();
            }
         }

         foreach (ImpedanceProfile impedanceProfile in StackupImpl.ImpedanceProfiles) {
            InsertDefaultTransmissionLine(impedanceProfile, layerStack.Id, layer.Id);
         }
      }
   }
   
   /// <summary>
   /// The type is always replaced. With skipSymmetryIndependentProperties true, the name is kept
   /// and symmetry-independent properties are filtered out. Properties are only added or
   /// overwritten, never removed.
   /// </summary>
   private void UpdateLayerPropertiesImpl(Layer layer, ILayerData layerData, bool skipSymmetryIndependentProperties, bool copyProperties) {
      layer.TypeId = layerData.TypeId;
      layer.Type = Document.LayerSchema.GetTypeMetadata(layerData.TypeId);

      if (!skipSymmetryIndependentProperties) layer.Name = layerData.Name;

      if (copyProperties) {
         foreach (var kvp in layerData.Properties.Where(x => !skipSymmetryIndependentProperties || !IsLayerPropertySymmetryIndependent(layer.Type, x.Key))) {
            layer.Properties[kvp.Key] = kvp.Value;
         }
      }
   }
   
   /// <summary>
   /// IsEnabled is written only to the targeted stack's layer, and only when not skipping. An
   /// independent layer is updated in its own stack only. Otherwise every stack must hold the id,
   /// since GetByKey is used on each one.
   /// </summary>
   private void UpdateLayerImpl(LayerId layerId, ILayerData layerData, bool skipSymmetryIndependentProperties = false) {

      Layer targetLayer = StackupImpl.GetLayer(layerId);
      
      if (!skipSymmetryIndependentProperties) {
         targetLayer.IsEnabled = layerData.IsEnabled;
      }
      
      if (targetLayer.IsIndependent()) {
         UpdateLayerPropertiesImpl(targetLayer, layerData, skipSymmetryIndependentProperties, true);
         return;
      }

      IEnumerable<Layer> layers = StackupImpl.Stacks.Select(stack => stack.Layers.GetByKey(targetLayer.Id));
      foreach (Layer layer in layers) {
         UpdateLayerPropertiesImpl(layer, layerData, skipSymmetryIndependentProperties, true);
      }
   }

   /// <summary>
   /// Returns true if the move succeeded in any stack that contains the layer. Under the rigid-flex
   /// feature, the move in stackId is redone as delete plus insert at the reference position, and
   /// the old ILayer is used as the data source for UpdateLayer.
   /// </summary>
   private bool MoveLayerImpl(Guid stackId, Guid layerId, Guid refLayerId, bool insertBefore) {

      bool result = false;
      
      foreach (LayerStack stack in StackupImpl.Stacks) {
         if (stack.Layers.ContainsKey(layerId)) {
            result |= stack.Layers.Move(layerId, refLayerId, insertBefore);
         }
      }

      if (result && Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id)) {
         ILayerStack? stack = Stackup.Stacks.Dictionary.GetOrDefault(stackId);
         if (stack != null) {
            ILayer? layer = stack.Layers.GetByKey(layerId);
            // The first and last enabled shared layers are captured before deletion, as the outer
            // shared bounds.
            var sharedLayers = stack.Layers.Where(x => x.IsEnabled && x.IsShared).ToList();
            ILayer? topSharedLayer = sharedLayers.FirstOrDefault();
            ILayer? botSharedLayer = sharedLayers.LastOrDefault();
            var isOuterLayer = layer == topSharedLayer || layer == botSharedLayer;
            DeleteSharedLayer(layer.LayerId);
   
            ILayer? newLayer = InsertLayer(stack.Id, layer.LayerId.Id, layer.TypeId, refLayerId, insertBefore);

            using (UpdateLayerScope scope = NewUpdateLayerScope()) {
               if (newLayer is Layer l) {
                  l.IsShared = layer.IsShared;
               }
               // Copies the old layer's data onto the re-inserted one. IsShared is set just
               // before, inside the same update scope.
               UpdateLayer(scope, newLayer.LayerId, layer);
            }

            // Traced condition: if the moved layer was the top bound, ReEnabledLayers runs in a
            // stack when its bottom bound is enabled. If it was the bottom bound, it runs when the
            // top bound is enabled.
            if (isOuterLayer) {
               Guid id1 = layer == topSharedLayer ? newLayer.Id : topSharedLayer.Id;
               Guid id2 = layer == botSharedLayer ? newLayer.Id : botSharedLayer.Id;
               
               var isTop = layer == topSharedLayer;
               foreach (LayerStack layerStack in StackupImpl.Stacks) {
                  Layer topSharedLayerInStack = layerStack.Layers.GetByKey(id1);
                  Layer botSharedLayerInStack = layerStack.Layers.GetByKey(id2);

                  if (((isTop || topSharedLayerInStack.IsEnabled) && botSharedLayerInStack.IsEnabled) || ((!isTop || botSharedLayerInStack.IsEnabled) && topSharedLayerInStack.IsEnabled))
                     ReEnabledLayers(topSharedLayerInStack, botSharedLayerInStack, layerStack);

                  // Runs for every stack whether or not layers were re-enabled.
                  ReSetSharedProperty(layerStack);
               }
            }
         }
      }
      return result;
   }
  
   #region Layer Property

   /// <summary>
   /// Same filter as CloneLayer: symmetry-independent keys stay as they are on the destination.
   /// </summary>
   private void CloneProperties(Layer sourceLayer, Layer destLayer) {
      foreach (KeyValuePair<string, object?> kvp in sourceLayer.Properties.Where(x => !IsLayerPropertySymmetryIndependent(sourceLayer.Type, x.Key))) {
         destLayer.Properties[kvp.Key] = kvp.Value;
      }
   }
      
   /// <summary>
   /// Applies only to electric layers with no CopperOrientation yet. Top electric gets Above and
   /// bottom electric gets Below. An inner layer gets Below when the layer above it is an isolation
   /// core, otherwise Above. The result is written to the copy in every stack holding the id.
   /// </summary>
   private void SetLayerDefaultCopperOrientation(Layer layer) {
      if (layer == null || !layer.IsElectric() || layer.Properties.ContainsKey("CopperOrientation")) {
         return;
      }

      ILayerStackInfo layerStackInfo = Stackup.GetLayerStackInfo(layer.StackId);
      if (layerStackInfo == null) {
         return;
      }

      var copperOrientation = CopperOrientation.Above;
      if (layer == layerStackInfo.TopElectricLayer) {
         copperOrientation = CopperOrientation.Above;
      }
      else if (layer == layerStackInfo.BotElectricLayer) {
         copperOrientation = CopperOrientation.Below;
      }
      else {
         Layer? aboveLayer = layer.GetLayerAbove(false);
         if (aboveLayer != null && aboveLayer.IsIsolationCore()) {
            copperOrientation = CopperOrientation.Below;
         }
      }

      foreach (LayerStack layerStack in StackupImpl.Stacks) {
         if (layerStack.Layers.ContainsKey(layer.Id)) {
            layer = layerStack.Layers.GetByKey(layer.Id);
            layer.Properties["CopperOrientation"] = copperOrientation;
         }
      }
   }

   #endregion
   
   #region ViaSpan

   /// <summary>
   /// Worked indexes: a reference found at 2 with insertBefore false gives 3. A missing reference
   /// with insertBefore true gives 0. A missing reference with insertBefore false gives Count - 1 +
   /// 1, an append; on an empty list that is 0. A duplicate id or an unknown stack throws
   /// ArgumentException.
   /// </summary>
   public IViaSpan InsertViaSpan(Guid stackId, Guid? id, IViaSpanData viaSpanData, Guid? refViaSpanId, bool insertBefore) {

      LayerStack? stack = StackupImpl.Stacks.Dictionary.GetOrDefault(stackId);
      
      if (stack == null) {
         throw new ArgumentException($"Stack not found: {stackId}", nameof(stackId));
      }
      
      if (id != null && stack.ViaSpans.ContainsKey(id.Value)) {
         throw new ArgumentException($"Via span already exists: {id}", nameof(id));
      }
      
      var index = refViaSpanId != null ? stack.ViaSpans.IndexByKey(refViaSpanId.Value) : -1;
      if (index < 0) {
         index = insertBefore ? 0 : stack.ViaSpans.Count - 1;
      }
      if (!insertBefore) index++;
      
      var viaSpan = new ViaSpan(id ?? Guid.NewGuid()) {StackId = stack.Id};
      
      Document.ApiToModelMapper.Map(viaSpanData, viaSpan);

      stack.ViaSpans.Insert(index, viaSpan);
      return viaSpan;
   }
   
   /// <summary>
   /// All the Update overloads route through UpdateViaSpan, which validates the stack and the span
   /// before running the change.
   /// </summary>
   public void UpdateViaSpan(ViaSpanId viaSpanId, IViaSpanData viaSpanData) {
      UpdateViaSpan(viaSpanId, viaSpan => Document.ApiToModelMapper.Map(viaSpanData, viaSpan));
   }
   
   public void UpdateViaSpanType(ViaSpanId viaSpanId, ViaSpanType type) {
      UpdateViaSpan(viaSpanId, viaSpan => viaSpan.Type = type);
   }
   
   public void UpdateViaSpanIsSymmectric(ViaSpanId viaSpanId, bool isSymmetric) {
      UpdateViaSpan(viaSpanId, viaSpan => viaSpan.IsSymmetric = isSymmetric);
   }
   
   public void UpdateViaSpanStartLayerId(ViaSpanId viaSpanId, Guid? startLayerId) {
      UpdateViaSpan(viaSpanId, viaSpan => viaSpan.StartLayerId = startLayerId);
   }
   
   public void UpdateViaSpanStopLayerId(ViaSpanId viaSpanId, Guid? stopLayerId) {
      UpdateViaSpan(viaSpanId, viaSpan => viaSpan.StopLayerId = stopLayerId);
   }
   
   /// <summary>
   /// This overload sets IsSymmetric, exactly as UpdateViaSpanIsSymmectric does. It differs from
   /// the Guid? overload only in parameter type.
   /// </summary>
   public void UpdateViaSpanStopLayerId(ViaSpanId viaSpanId, bool isSymmetric) {
      UpdateViaSpan(viaSpanId, viaSpan => viaSpan.IsSymmetric = isSymmetric);
   }
   
   public void UpdateViaSpanLengths(ViaSpanId viaSpanId, int? layerSpanLength, int? electricLayerSpanLength) {
      UpdateViaSpan(viaSpanId, viaSpan => {
         viaSpan.LayerSpanLength = layerSpanLength;
         viaSpan.ElectricLayerSpanLength = electricLayerSpanLength;
      });
   }
   
   public void UpdateViaSpanAutoName(ViaSpanId viaSpanId, string? autoName) {
      UpdateViaSpan(viaSpanId, viaSpan => viaSpan.AutoName = autoName);
   }
   
   private void UpdateViaSpan(ViaSpanId viaSpanId, Action<ViaSpan> updateAction) {
      LayerStack? stack = StackupImpl.Stacks.Dictionary.GetOrDefault(viaSpanId.StackId);

      if (stack == null) {
         throw new ArgumentException($"Stack not found: {viaSpanId}", nameof(viaSpanId));
      }

      var viaSpan = stack.ViaSpans.Dictionary.GetOrDefault(viaSpanId.Id);
      if (viaSpan == null) {
         throw new ArgumentException($"Via span not found: {viaSpanId}", nameof(viaSpanId));
      }

      updateAction(viaSpan);
   }
   
   /// <summary>
   /// The result comes straight from the collection's Move; the ids are not checked here.
   /// </summary>
   public bool MoveViaSpan(Guid stackId, Guid viaSpanId, Guid refViaSpanId, bool insertBefore) {

      LayerStack? stack = StackupImpl.Stacks.Dictionary.GetOrDefault(stackId);
      
      if (stack == null) {
         throw new ArgumentException($"Stack not found: {stackId}", nameof(stackId));
      }
      
      return stack.ViaSpans.Move(viaSpanId, refViaSpanId, insertBefore);
   }
   
   /// <summary>
   /// Only the span is removed; nothing else refers back to it in this method.
   /// </summary>
   public void DeleteViaSpan(ViaSpanId viaSpanId) {
      LayerStack? stack = StackupImpl.Stacks.Dictionary.GetOrDefault(viaSpanId.StackId);
      
      if (stack == null) {
         throw new ArgumentException($"Stack not found: {viaSpanId}", nameof(viaSpanId));
      }

      var viaSpan = stack.ViaSpans.Dictionary.GetOrDefault(viaSpanId.Id);
      if (viaSpan == null) {
         throw new ArgumentException($"Via span not found: {viaSpanId}", nameof(viaSpanId));
      }

      stack.ViaSpans.RemoveByKey(viaSpanId.Id);
   }
   
   /// <summary>
   /// Splits each symmetric via into 2 vias, as they have different layer ids.
   /// </summary>
   private void SplitMirroredVias(LayerStack stack) {
      // ToArray takes a snapshot because the loop inserts into the same collection. Only symmetric
      // spans with both endpoints set are considered.
      foreach (var viaSpan in stack.ViaSpans.Where(x => x.IsSymmetric && x.StartLayerId != null && x.StopLayerId != null).ToArray()) {
         
         var newVia = new ViaSpan(Guid.NewGuid());
         viaSpan.CopyTo(newVia);
         
         Guid? symmetricStartLayerId = stack.LayerStackInfo.GetSymmetricLayer(viaSpan.StartLayerId!.Value, false)?.Id;
         Guid? symmetricStopLayerId = stack.LayerStackInfo.GetSymmetricLayer(viaSpan.StopLayerId!.Value, false)?.Id;
         
         // If either mirror layer is missing, the copy is discarded and the original stays
         // symmetric.
         if (symmetricStartLayerId != null && symmetricStopLayerId != null) {
            newVia.StartLayerId = symmetricStartLayerId;
            newVia.StopLayerId = symmetricStopLayerId;

            var insertPos = stack.ViaSpans.IndexByKey(viaSpan.Id) + 1;
            // Keeps the insert position within Count, placing the copy right after its original.
            insertPos = insertPos > stack.ViaSpans.Count ? stack.ViaSpans.Count : insertPos;
            stack.ViaSpans.Insert(insertPos, newVia);
            
            viaSpan.IsSymmetric = false;
            // The copy's auto name is computed from the original span's ViaSpanId, after the
            // original is marked non-symmetric.
            newVia.AutoName = StackupInfoService.GetViaSpanAutoName(viaSpan.ViaSpanId, LayerSpanAutoNameType.Span);
         }
      }
   }
   
   #endregion
}
