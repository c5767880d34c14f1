/*
 * Cleans up a stackup data model after an external import by running a fixed sequence of passes:
 * the stackup itself, layers, stacks, via spans, drill spans, impedance profiles, transmission
 * lines, and then a final alignment pass. Each pass walks a snapshot of its collection and asks a
 * virtual per-item hook whether to keep the item. Rejected items are deleted, except transmission
 * lines, which are only disabled. The default hooks keep everything except layers whose type is
 * ignored or cannot be resolved in the document's layer schema. The final pass copies names and
 * numbers from the default stack into the other stacks and clamps dimensional properties to their
 * schema limits.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation
{
    using Melnotro.ExtensibleLibraries;
    using System.Linq;
    using System;

    /// <summary>
    /// Default implementation of an external stackup importer.
    /// </summary>
    public class DefaultStackupImporter : IStackupImporter
    {
        #region Constructors

        public DefaultStackupImporter(IStackupDocumentInternal document)
        {
            Document = document;
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// The pass order is fixed here and cannot be changed by overriding, since only the
        /// per-pass methods are virtual. PostImport always runs last, on whatever survived the
        /// earlier passes.
        /// </summary>
        public void ImportStackup(IStackupDataTransactionContext stackupDataTransactionContext)
        {
            StackupDataModel stackupDataModel = stackupDataTransactionContext.StackupDataModel;
            ImportStackup(stackupDataModel);
            ImportLayers(stackupDataModel);
            ImportLayerStacks(stackupDataModel);
            ImportViaSpans(stackupDataModel);
            ImportDrillSpans(stackupDataModel);
            ImportImpedanceProfiles(stackupDataModel);
            ImportTransmissionLines(stackupDataModel);
            PostImport(stackupDataModel);
        }
        
        /// <summary>
        /// Aligns every non-default stack with the default stack, making all changes inside one
        /// update scope.
        /// </summary>
        private void PostImport(StackupDataModel stackupDataModel)
        {
            using (StackupDataModel.UpdateLayerScope scope = stackupDataModel.NewUpdateLayerScope())
            {
                ILayerStack defaultStack = stackupDataModel.Stackup.DefaultStack;
                // Layers are matched by Id, not by position: for each layer in the default stack,
                // the other stack is searched for a layer with the same Id.
                foreach (ILayerStack stack in stackupDataModel.Stackup.Stacks.Where(s => s != defaultStack))
                {
                    for (int idx = 0; idx < defaultStack.Layers.Count; idx++)
                    {
                        ILayer prototype = defaultStack.Layers[idx];
                        ILayer layer = stack.Layers.Dictionary.GetOrDefault(prototype.Id);
                        // A layer that is missing from this stack, or is marked independent, keeps
                        // its own name, display name, number and property values.
                        if (layer == null || layer.IsIndependent())
                        {
                            continue;
                        }

                        stackupDataModel.UpdateLayerName(scope, layer.LayerId, prototype.Name);
                        stackupDataModel.UpdateLayerDisplayName(scope, layer.LayerId, prototype.DisplayName);
                        stackupDataModel.UpdateLayerNumber(scope, layer.LayerId, prototype.LayerNumber);
                        
                        // Every property of a linked layer is then range-checked, including
                        // properties the copy above did not touch.
                        foreach (var property in layer.Properties)
                        {
                            CorrectLayerPropertyMinMaxValues(scope, stackupDataModel, layer, property.Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clamps one layer property to the MinValue and MaxValue of the matching default property
        /// of the layer's type.
        /// </summary>
        private void CorrectLayerPropertyMinMaxValues(StackupDataModel.UpdateLayerScope scope, StackupDataModel stackupDataModel, ILayer layer, string propertyName)
        {
            if (!layer.Properties.ContainsKey(propertyName))
            {
                return;
            }
            
            // Values that are not dimensional, and properties the layer type does not define, are
            // left as they are.
            IDimValue sourceValue = layer.Properties[propertyName] as IDimValue;
            

            if (sourceValue != null)
            {
                DimValue dimValue = new DimValue(sourceValue);
                if (!layer.Type.DefaultProperties.TryGetByKey(propertyName, out IPropertyMetadata propertyMetadata))
                {
                    return;
                }
                
                // Example: with limits 0.1 and 2.0, a value of 0.05 is written back as 0.1 and a
                // value of 3.0 as 2.0, while 1.0 is left unchanged. The comparisons use a DimValue
                // copy built from the stored value.
                if (propertyMetadata.MinValue > dimValue)
                {
                    stackupDataModel.UpdateLayerProperty(scope, layer.LayerId, propertyName, propertyMetadata.MinValue, false);
                }
                    
                if(propertyMetadata.MaxValue < dimValue)
                {
                    stackupDataModel.UpdateLayerProperty(scope, layer.LayerId, propertyName, propertyMetadata.MaxValue, false);
                }   
            }
        }
        
        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Hook for stackup-level adjustments; does nothing by default.
        /// </summary>
        protected virtual void ImportStackup(StackupDataModel stackupDataModel)
        {
        }

        protected virtual void ImportLayerStacks(StackupDataModel stackupDataModel)
        {
            // Iterates a snapshot so stacks can be deleted mid-loop; the ContainsKey check skips
            // any stack that is already gone by the time it is reached.
            foreach (ILayerStack stack in stackupDataModel.Stackup.Stacks.ToList())
            {
                if (stackupDataModel.Stackup.Stacks.ContainsKey(stack.Id))
                {
                    if (!ImportLayerStack(stackupDataModel, stack))
                        stackupDataModel.DeleteLayerStack(stack.Id);
                }
            }
        }

        /// <summary>
        /// Returning false deletes the stack; the default keeps every stack.
        /// </summary>
        protected virtual bool ImportLayerStack(StackupDataModel stackupDataModel, ILayerStack stack)
        {
            return true;
        }

        /// <summary>
        /// Runs the per-layer hook for every layer in every stack. Accepted layers get their
        /// properties rebuilt inside one shared update scope, and rejected layers are deleted.
        /// </summary>
        protected virtual void ImportLayers(StackupDataModel stackupDataModel)
        {
            using (StackupDataModel.UpdateLayerScope scope = stackupDataModel.NewUpdateLayerScope())
            {
                foreach (ILayerStack layerStack in stackupDataModel.Stackup.Stacks)
                {
                    foreach (ILayer layer in layerStack.Layers.ToList())
                    {
                        // The loop walks a snapshot, and a layer can leave the stack before its
                        // turn comes, so it is checked again here.
                        if (layerStack.Layers.ContainsKey(layer.Id))
                        {
                            if(!ImportLayer(stackupDataModel, layer, layerStack))
                                stackupDataModel.DeleteLayer(layer.LayerId);
                            else
                                stackupDataModel.RebuildLayerProperties(scope, layer.LayerId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rejects ignored layer types, then resolves the layer's type against the document's layer
        /// schema, falling back to SubstituteLayerType for unknown types. It then writes the
        /// resolved type Id back to the layer.
        /// </summary>
        protected virtual bool ImportLayer(StackupDataModel stackupDataModel, ILayer layer, ILayerStack stack)
        {
            if (IgnoreLayer(layer.TypeId))
            {
                return false;
            }

            using (StackupDataModel.UpdateLayerScope updateScope = stackupDataModel.NewUpdateLayerScope())
            {
                ITypeMetadata layerType = LayerSchema.GetTypeMetadata(layer.TypeId);
                // Example: a layer whose type Id has no schema entry goes to SubstituteLayerType.
                // The default returns the same Id, so the second lookup also finds nothing, and
                // the layer is rejected and deleted. An override that maps it to a known type
                // keeps it.
                if (layerType == null)
                {
                    Guid? substitutedType = SubstituteLayerType(layer, stack);
                    if (!substitutedType.HasValue)
                    {
                        return false;
                    }

                    layerType = LayerSchema.GetTypeMetadata(substitutedType.Value);

                    if (layerType == null)
                        return false;
                }

                // This also runs for types that were found directly, in which case the Id written
                // is the one the layer already had.
                stackupDataModel.UpdateLayerType(updateScope, layer.LayerId, layerType.Id);
                return true;
            }
        }

        /// <summary>
        /// By default, rejects the unknown, mechanical and paste mask layer types.
        /// </summary>
        protected virtual bool IgnoreLayer(Guid layerTypeId)
        {
            return IgnoredLayerTypeIds.Contains(layerTypeId);
        }
        
        /// <summary>
        /// Return null to reject the layer, or another type Id to retry the schema lookup once with
        /// that Id.
        /// </summary>
        protected virtual Guid? SubstituteLayerType(ILayer layer, ILayerStack stack)
        {
            return layer.TypeId;
        }

        /// <summary>
        /// Rejected via spans are deleted; each stack's spans are iterated over a snapshot because
        /// deletion changes the collection.
        /// </summary>
        protected virtual void ImportViaSpans(StackupDataModel stackupDataModel)
        {
            foreach (ILayerStack stack in stackupDataModel.Stackup.Stacks)
            {
                foreach(IViaSpan viaSpan in stack.ViaSpans.ToList())
                {
                    if(!ImportViaSpan(stackupDataModel, viaSpan, stack))
                        stackupDataModel.DeleteViaSpan(viaSpan.ViaSpanId);
                }
            }
        }

        protected virtual bool ImportViaSpan(StackupDataModel stackupDataModel, IViaSpan viaSpan, ILayerStack stack)
        {
            return true;
        }

        /// <summary>
        /// Uses the same snapshot-and-delete pattern as via spans, applied to drill spans.
        /// </summary>
        protected virtual void ImportDrillSpans(StackupDataModel stackupDataModel)
        {
            foreach (ILayerStack stack in stackupDataModel.Stackup.Stacks)
            {
                foreach (IDrillSpan drillSpan in stack.DrillSpans.ToList())
                {
                    if (!ImportDrillSpan(stackupDataModel, drillSpan, stack))
                        stackupDataModel.DeleteDrillSpan(drillSpan.DrillSpanId);
                }
            }
        }

        protected virtual bool ImportDrillSpan(StackupDataModel stackupDataModel, IDrillSpan drillSpan, ILayerStack stack)
        {
            return true;
        }

        /// <summary>
        /// Impedance profiles belong to the stackup rather than to a stack; rejected ones are
        /// deleted.
        /// </summary>
        protected virtual void ImportImpedanceProfiles(StackupDataModel stackupDataModel)
        {
            foreach (IImpedanceProfile impedanceProfile in stackupDataModel.Stackup.ImpedanceProfiles.ToList())
            {
                if (!ImportImpedanceProfile(stackupDataModel, impedanceProfile))
                    stackupDataModel.DeleteImpedanceProfile(impedanceProfile.Id);
            }
        }

        protected virtual bool ImportImpedanceProfile(StackupDataModel stackupDataModel, IImpedanceProfile impedanceProfile)
        {
            return true;
        }

        /// <summary>
        /// Unlike the other passes, this one keeps rejected transmission lines and only disables
        /// them.
        /// </summary>
        protected virtual void ImportTransmissionLines(StackupDataModel stackupDataModel)
        {
            foreach (ITransmissionLine transmissionLine in stackupDataModel.Stackup.TransmissionLines.ToList())
            {
                if(!ImportTransmissionLine(stackupDataModel, transmissionLine))
                    stackupDataModel.UpdateTransmissionLineIsEnabled(transmissionLine.Id, false);
            }
        }

        protected virtual bool ImportTransmissionLine(StackupDataModel stackupDataModel, ITransmissionLine transmissionLine)
        {
            return true;
        }

        protected Services.IStackupDocumentInternal Document { get; }

        /// <summary>
        /// Requires Document to also implement IStackupDocument; the explicit cast throws
        /// InvalidCastException otherwise.
        /// </summary>
        protected ITypeMetadataProvider LayerSchema => ((IStackupDocument)Document).LayerSchema;

        #endregion Protected methods

        #region Private members

        /// <summary>
        /// Layer types that IgnoreLayer rejects by default; layers of these types are removed
        /// during ImportLayers.
        /// </summary>
        private static readonly Guid[] IgnoredLayerTypeIds = new[] { BaseLayerSchemaTypes.UnknownLayerTypeId, BaseLayerSchemaTypes.MechanicalTypeId, BaseLayerSchemaTypes.PasteMaskTypeId };

        #endregion Private members
    }
}
