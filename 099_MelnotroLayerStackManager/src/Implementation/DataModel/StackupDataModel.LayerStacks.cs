/*
 * Keeps the layer stacks of a stackup consistent with each other, with their templates and
 * branches, and with the active feature set. Stacks created through InsertLayerStack get one layer
 * for each default-stack layer, using the same id. Helpers then copy properties, shared flags,
 * symmetry and transmission lines across stacks. PostProcessDataChanges runs after a data
 * transaction. On a document load it resolves layer types and builds stack infos. Otherwise it
 * disables unsupported layers and features, and when rigid-flex or single layer mode is switched
 * it tears down and rebuilds stacks, spans and branches. The cached LayerStackInfo of each stack
 * is refreshed after structural changes, because later steps read it.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Validation;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.ComponentModel;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Features;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.Component.Mappers;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Properties;
using Melnotro.LayerStackManager.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Melnotro.LayerStackManager.Abstractions.Services;
using Melnotro.LayerStackManager.Implementation.Utility;
using Melnotro.LayerStackManager.Utility;
using Melnotro.Data.Dimensional;
using Melnotro.MaterialLibrary;

using LengthUnit = Melnotro.Data.Dimensional.Units.Length;
using INotifyDataErrorInfo = Melnotro.Infrastructure.ComponentModel.INotifyDataErrorInfo;
using Melnotro.LayerStackManager.Utility.DataModel;
using Melnotro.LayerStackManager.Abstractions;
using Melnotro.LayerStackManager.Abstractions.Component;

namespace Melnotro.LayerStackManager.Implementation.DataModel
{
    public partial class StackupDataModel
    {
        /// <summary>
        /// Sets the copper orientation of every electric layer:
        /// a layer lying directly below a core gets the obverse orientation, any other gets none.
        /// </summary>
        public void SetDefaultCopperOrientation()
        {
            foreach (var stack in StackupImpl.Stacks)
            {
                foreach (var layer in stack.Layers)
                {
                    if (layer.IsElectric())
                    {
                        using (var updateEditor = this.NewUpdateLayerScope())
                        {
                            // Each electric layer gets its own update scope. The value starts as
                            // Above and switches to Below only when the layer directly above is an
                            // isolation core, so a top layer with nothing above keeps Above.
                            var orientation = CopperOrientation.Above;
                            var above = layer.GetLayerAbove();

                            if (above != null && above.IsIsolationCore())
                            {
                                orientation = CopperOrientation.Below;
                            }

                            this.UpdateLayerProperty(updateEditor, layer.LayerId,
                                                     "CopperOrientation",
                                                     orientation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks every enabled default-stack layer as shared and gives each enabled layer, in every
        /// stack, the default-stack properties it lacks. When the default stack had no shared layer
        /// at all before this call, it also shares, in each stack, the default-stack layers that
        /// are electrical or lie strictly between the first and last enabled electrical layer.
        /// </summary>
        private void SetUpStacks()
        {
            var defaultStack = this.StackupImpl.DefaultStack;
            // Built before any shared flag changes. Empty when there is no default stack, so
            // FillPropertiesFromMasterStack then adds nothing.
            var layerToPropertyMap = defaultStack?.Layers.ToDictionary(x => x.Id,
                                                                       x => x.Properties) ?? new Dictionary<Guid, LayerPropertyCollection>();
            // Evaluated before the loop below sets flags. It is true only when a default stack
            // exists and none of its layers is shared; with no default stack the lifted comparison
            // null == 0 gives false.
            var isAllSharedOfDefaultStack = defaultStack?.Layers.Count(x => x.IsShared) == 0;

            if (defaultStack != null)
            {
                foreach (var layer in (IEnumerable<Layer>)defaultStack.Layers ?? new List<Layer>())
                {
                    // Disabled default-stack layers keep their current shared flag.
                    if (layer.IsEnabled && !layer.IsShared)
                    {
                        layer.IsShared = true;
                    }
                }
            }

            // -1 marks "not computed". Both values are recomputed per stack and read only when
            // isAllSharedOfDefaultStack is true.
            var codeStart = -1;
            var codeEnd = -1;
            foreach (var stack in this.StackupImpl.Stacks)
            {
                if (isAllSharedOfDefaultStack)
                {
                    Layer firstElectronic = stack.Layers.FirstOrDefault(x => x.IsEnabled && x.TypeId.IsElectricalLayerTypeId());
                    Layer lastElectronic = stack.Layers.LastOrDefault(x => x.IsEnabled && x.TypeId.IsElectricalLayerTypeId());

                    // The first and last layers are chosen among enabled electrical layers, but
                    // their indexes count every layer, disabled ones included, matching the index
                    // taken below.
                    codeStart = stack.Layers.IndexOf(firstElectronic);
                    codeEnd = stack.Layers.IndexOf(lastElectronic);
                }

                foreach (var layer in stack.Layers)
                {
                    if (!layer.IsEnabled)
                    {
                        continue;
                    }
                      
                    // Also runs for the default stack's own layers; their keys already exist, so
                    // nothing is added there.
                    this.FillPropertiesFromMasterStack(layerToPropertyMap, layer);

                    //Note: If the setting is equal to isAllSharedOfDefaultStack, then the protection is not triggered.
                    if (isAllSharedOfDefaultStack && defaultStack.Layers.ContainsKey(layer.Id))
                    {
                        if (layer.TypeId.IsElectricalLayerTypeId())
                        {
                            layer.IsShared = true;
                        }
                        else
                        {
                            // Example: enabled electrical layers at indexes 1 and 5 make the
                            // non-electrical layers at 2 to 4 shared, while those at 0 and 6 stay
                            // as they are. With a single electrical layer codeStart equals codeEnd
                            // and no non-electrical layer is shared.
                            var index = stack.Layers.IndexOf(layer);

                            if (codeStart >=0 && codeEnd >=0 && codeStart != codeEnd && index > codeStart && index < codeEnd)
                            {
                                layer.IsShared = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds only keys the layer does not have yet, so values already on the layer win. A layer
        /// id absent from the map leaves the layer untouched.
        /// </summary>
        private void FillPropertiesFromMasterStack(Dictionary<Guid, LayerPropertyCollection> layerToPropertyMap,
                                                   Layer layer)
        {
            if (layerToPropertyMap.ContainsKey(layer.Id))
            {
                foreach (var propertyPair in layerToPropertyMap[layer.Id])
                {
                    if (!layer.Properties.ContainsKey(propertyPair.Key))
                    {
                        layer.Properties.Add(propertyPair.Key, propertyPair.Value);
                    }
                }
            }
        }

        internal void ActualizeFeaturesAvailability(IStackupDocumentDataTransactionContext transactionContext)
        {

        }

        /// <summary>
        /// Called after a data transaction. A load runs the full setup and returns. Any other
        /// transaction re-applies restrictions and then reacts to feature-set changes.
        /// </summary>
        internal void PostProcessDataChanges(IStackupDocumentDataTransactionContext transactionContext)
        {
            if (this.Document.IsLoadingNewDocumentData)
            {
                // Layer types are resolved before stack infos are built, so the later steps see
                // layers with type metadata. The early return skips the feature-toggle handling
                // below.
                this.ActualizeFeaturesAvailability(transactionContext);
                this.ApplyLayerSchema();
                this.DisableUnsupportedLayerInStacks();
                this.UpdateAllLayerStackInfos();
                this.DisableUnsupportedFeatures();
                return;
            }

            // Every ordinary transaction disables layers whose type a stack does not offer and
            // re-applies feature restrictions before looking at feature changes.
            this.DisableUnsupportedLayerInStacks();
            this.DisableUnsupportedFeatures();

            if (transactionContext.IsFeatureSetChanged)
            {
                if (transactionContext.TransactionScopeContext is UpdateDocumentSource ts)
                {
                    // A feature-set change that comes from loading a document stops here and
                    // leaves stacks, spans and branches as they are.
                    if (ts == UpdateDocumentSource.LoadDocument)
                    {
                        return;
                    }
                }

                // Both sequences are lazy and are re-evaluated by each Contains call below.
                var addedFeatureDescriptorIds = transactionContext.TransactionStateTracker.GetAddedObjects<FeatureDescriptor>().Select(ds => ds.Id);
                var removedFeatureDescriptorIds = transactionContext.TransactionStateTracker.GetRemovedObjects<FeatureDescriptor>().Select(ds => ds.Id);

                // Switching rigid-flex advanced on or off only rebuilds branches.
                if (addedFeatureDescriptorIds.Contains(FeatureDescriptors.RigidFlexAdvancedFeature.Id) ||
                    removedFeatureDescriptorIds.Contains(FeatureDescriptors.RigidFlexAdvancedFeature.Id))
                {
                    this.RegenerateBranches();
                }

                // Leaving single layer mode keeps only the default stack, with no impedance
                // profiles, via spans or drill spans. It then inserts a default via span and
                // rebuilds branches.
                if (removedFeatureDescriptorIds.Contains(FeatureDescriptors.SingleLayerModeFeature.Id))
                {
                    this.CleanUpStacks();
                    this.CreateDefaultDrillSpan();
                    this.RegenerateBranches();
                }

                // Entering single layer mode does the same cleanup and adds a single-layer stack.
                // If one transaction both removes and adds the feature, the removal block runs
                // first.
                if (addedFeatureDescriptorIds.Contains(FeatureDescriptors.SingleLayerModeFeature.Id))
                {
                    this.CleanUpStacks();
                    GenerateSingleLayerSubStack();
                    this.RegenerateBranches();
                }
            }
        }

        /// <summary>
        /// Every branch is discarded. Templates are then created for stacks that lack one, before
        /// the default branch is generated.
        /// </summary>
        private void RegenerateBranches()
        {
            this.StackupImpl.Branches.Clear();
            GenerateDefaultTemplates();
            GenerateDefaultBranch();
        }

        /// <summary>
        /// Builds a stack of clones of all default-stack layers and attaches it to a new branch,
        /// starting from the first section of the default branch and that section's first stack.
        /// </summary>
        private void GenerateSingleLayerSubStack()
        {
            var defaultBranch = this.EnsureDefaultBranch();
            var section = defaultBranch.BranchSections.FirstOrDefault();
            var stack = section.Stacks.FirstOrDefault();

            LayerStack singleLayerStack = new LayerStack(Guid.NewGuid());
            singleLayerStack.Name = Resources.Feature_SingleLayerStack_StackName;

            foreach (var sourceStackLayer in this.StackupImpl.DefaultStack.Layers)
            {
                // The clone is added to the new stack before its aggregated properties are
                // updated.
                var clonedLayer = sourceStackLayer.Clone(singleLayerStack);

                singleLayerStack.Layers.Add(clonedLayer);
                clonedLayer.AggregatedProperties?.Update();

                // Side layers are matched by their exact names and disabled in the clone only when
                // their thickness is zero.
                if (clonedLayer.Name == "Top Side" || clonedLayer.Name == "Bottom Side")
                {
                    if (clonedLayer.Thickness.Value == 0)
                    {
                        clonedLayer.IsEnabled = false;
                    }
                }

                // The source layer is enabled after it has been cloned. The clone therefore keeps
                // the disabled state, while the default stack's electrical layer becomes enabled.
                if (sourceStackLayer.TypeId.IsElectricalLayerTypeId() && !sourceStackLayer.IsEnabled)
                {
                    sourceStackLayer.IsEnabled = true;
                }
            }

            this.StackupImpl.Stacks.Add(singleLayerStack);
            this.AddStackToNewBranch(singleLayerStack, defaultBranch, section, stack);
        }

        private void CleanUpStacks()
        {
            // The ToList snapshots are needed because each Delete call changes the collection
            // being walked.
            foreach (LayerStack stack in this.StackupImpl.Stacks.ToList())
            {
                if (stack != this.StackupImpl.DefaultStack)
                {
                    // Going through DeleteLayerStack also runs its layer cleanup and removes the
                    // transmission lines of each stack.
                    this.DeleteLayerStack(stack.Id);
                }
            }

            foreach (ImpedanceProfile profile in this.StackupImpl.ImpedanceProfiles.ToList())
            {
                this.DeleteImpedanceProfile(profile.Id);
            }

            var defaultStack = this.StackupImpl.DefaultStack;

            foreach (ViaSpan vs in defaultStack.ViaSpans.ToList())
            {
                this.DeleteViaSpan(vs.ViaSpanId);
            }

            foreach (DrillSpan ds in defaultStack.DrillSpans.ToList())
            {
                this.DeleteDrillSpan(ds.DrillSpanId);
            }
        }

        private void CreateDefaultDrillSpan()
        {
            // Inserts a default via span into the default stack through the via span editor. The
            // null-conditional calls make this a no-op when document services or the editor are
            // absent.
            this.Document.DocumentServices?.ViaSpanEditor?.InsertDefaultViaSpan(null, this.StackupImpl.DefaultStack.Id, null, false);
        }

        /// <summary>
        /// Acts only when rigid-flex advanced, printed electronics or single layer mode is active.
        /// Stack infos are refreshed first, mirrored vias and drills are split only in editable
        /// documents, and symmetry is turned off in every stack even when the document is
        /// read-only.
        /// </summary>
        private void DisableUnsupportedFeatures()
        {
            if (this.Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id) ||
                this.Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.PrintedElectronicsStackupFeature.Id) ||
                this.Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.SingleLayerModeFeature.Id))
            {
                this.UpdateAllLayerStackInfos();
                foreach (var stack in this.StackupImpl.Stacks)
                {
                    if (!this.Document.IsReadOnly)
                    {
                        this.SplitMirroredVias(stack);
                        this.SplitMirroredDrills(stack);
                    }

                    stack.IsSymmetric = false;
                }
            }
        }

        /// <summary>
        /// Resolves type metadata from TypeId for layers of all stacks and templates that have no
        /// Type, or for every layer when force is set. Aggregated properties are updated only for
        /// those layers.
        /// </summary>
        private void ApplyLayerSchema(bool force = false)
        {
            foreach (var stack in this.StackupImpl.Stacks)
            {
                foreach (var layer in stack.Layers)
                {
                    if (force || layer.Type == null)
                    {
                        layer.Type = this.Document.LayerSchema.GetTypeMetadata(layer.TypeId);

                        // migrate the layer with missing type to an unknown layer
                        if (layer.Type == null)
                        {
                            // The original TypeId is overwritten here and not kept anywhere.
                            layer.TypeId = Melnotro.LayerStackManager.LayerSchema.BaseLayerSchemaTypes.UnknownLayerTypeId;
                            layer.Type = this.Document.LayerSchema.GetTypeMetadata(layer.TypeId);
                        }

                        layer.AggregatedProperties.Update();
                    }
                }
            }

            // Template layers follow the same rule as stack layers.
            foreach (var stackTemplate in this.StackupImpl.StackTemplates)
            {
                foreach (var layer in stackTemplate.Layers)
                {
                    if (force || layer.Type == null)
                    {
                        layer.Type = this.Document.LayerSchema.GetTypeMetadata(layer.TypeId);

                        // migrate the layer with missing type to an unknown layer
                        if (layer.Type == null)
                        {
                            layer.TypeId = Melnotro.LayerStackManager.LayerSchema.BaseLayerSchemaTypes.UnknownLayerTypeId;
                            layer.Type = this.Document.LayerSchema.GetTypeMetadata(layer.TypeId);
                        }

                        layer.AggregatedProperties.Update();
                    }
                }
            }
        }

        
        /// <summary>
        /// Stack infos are refreshed before the flags change. Only the flag is set; layers are not
        /// reshaped, unlike the symmetry switch in UpdateLayerStack.
        /// </summary>
        public void SetSymmetric(bool isSymmetric)
        {
            this.UpdateAllLayerStackInfos();
            foreach (var layerStack in this.StackupImpl.Stacks)
            {
                layerStack.IsSymmetric = isSymmetric;
            }
        }

        /// <summary>
        /// Throws when the id is already used. Maps the data onto a new stack, inserts it, gives it
        /// a layer for each default-stack layer, plus default transmission lines, and builds its
        /// stack info.
        /// </summary>
        public ILayerStack InsertLayerStack(Guid? id, ILayerStackData layerStackData, Guid? refLayerStackId, bool insertBefore)
        {
            if (id.HasValue && this.StackupImpl.Stacks.ContainsKey(id.Value))
            {
                throw new ArgumentException($"Layer stack already exists: {id}", nameof(id));
            }

            // Example with three stacks and no reference: insertBefore gives index 0, otherwise 2,
            // which is incremented to 3, so the stack is appended. A reference at index 1 with
            // insertBefore false gives 2.
            int insertIndex = refLayerStackId.HasValue ? this.Stackup.Stacks.IndexByKey(refLayerStackId.Value) : -1;

            if (insertIndex < 0)
            {
                insertIndex = insertBefore ? 0 : this.Stackup.Stacks.Count - 1;
            }

            if (!insertBefore)
            {
                insertIndex++;
            }

            var stack = new LayerStack(id ?? Guid.NewGuid());

            // The data is mapped before the stack joins the collection.
            this.Document.ApiToModelMapper.Map(layerStackData, stack);
            this.StackupImpl.Stacks.Insert(insertIndex, stack);

            var defaultStack = this.EnsureDefaultStack();
            if (defaultStack == null)
            {
                throw new ArgumentException($"Default Layer stack doesn't exists: {id}", nameof(id));
            }

            // When the inserted stack is itself the default stack, no layers are copied.
            if (stack != defaultStack)
            {
                foreach (var bottomLayer in defaultStack.Layers)
                {
                    // Each new layer keeps the default layer's id, source, type, enabled and
                    // read-only state. The name is copied only for layers that are not
                    // independent.
                    var layer = new Layer(this.StackupImpl, bottomLayer.Id, bottomLayer.Source)
                    {
                        StackId = stack.Id,
                        TypeId = bottomLayer.TypeId,
                        Type = bottomLayer.Type,
                        IsEnabled = bottomLayer.IsEnabled,
                        IsReadOnly = bottomLayer.IsReadOnly
                    };

                    if (!layer.IsIndependent())
                    {
                        layer.Name = bottomLayer.Name;
                    }

                    stack.Layers.Add(layer);
                    // Aggregated properties are rebuilt only after the layer belongs to the stack.
                    layer.AggregatedProperties.Update();
                }
            }

            // Need to follow the current stack
            stack.IsSymmetric = defaultStack.IsSymmetric;

            // One default transmission line per impedance profile and layer: two profiles and six
            // layers give twelve calls.
            foreach (ImpedanceProfile impedanceProfile in this.StackupImpl.ImpedanceProfiles)
            {
                foreach (Layer layer in stack.Layers)
                {
                    this.InsertDefaultTransmissionLine(impedanceProfile, stack.Id, layer.Id);
                }
            }

            // Only the new stack's info is rebuilt.
            this.UpdateLayerStackInfo(stack);

            return stack;
        }

        public bool MoveLayerStack(Guid stackId, Guid refStackId, bool insertBefore)
        {
            // Reordering is delegated, and the collection's result is returned as is.
            return this.StackupImpl.Stacks.Move(stackId, refStackId, insertBefore);
        }

        /// <summary>
        /// Throws when the stack is missing. Maps the data, syncs the template and its stacks, and
        /// handles switching symmetry on.
        /// </summary>
        public void UpdateLayerStack(Guid stackId, ILayerStackData stackData)
        {
            var stack = this.StackupImpl.Stacks.Dictionary.GetOrDefault(stackId, null);

            if (stack == null)
            {
                throw new ArgumentException($"Stack not found: {stackId}", nameof(stackId));
            }

            // Captured before mapping, so that only a change from false to true triggers the
            // symmetry work below.
            var isSymmetric = stack.IsSymmetric;
            this.Document.ApiToModelMapper.Map(stackData, stack);

            if (stack.TemplateId != null)
            {
                // A TemplateId with no matching template skips the sync.
                var template = this.StackupImpl.StackTemplates.Dictionary.GetOrDefault(stack.TemplateId.Value, null);

                if (template != null)
                {
                    // Name, flex, compliance and symmetry go to the template and to every stack
                    // using that template, this stack included.
                    template.Name = stack.Name;
                    template.IsFlex = stack.IsFlex;
                    template.LibraryCompliance = stack.LibraryCompliance;
                    template.IsSymmetric = stack.IsSymmetric;

                    foreach (var templateStack in this.StackupImpl.Stacks.Where(x => x.TemplateId == template.Id))
                    {
                        templateStack.Name = stack.Name;
                        templateStack.IsFlex = stack.IsFlex;
                        templateStack.LibraryCompliance = stack.LibraryCompliance;
                        templateStack.IsSymmetric = stack.IsSymmetric;
                    }
                }
            }

            // Switching symmetry on spreads it to all stacks, reshapes them, and then refreshes
            // infos and properties. Switching it off affects only this stack and its template
            // siblings.
            if (!isSymmetric && stack.IsSymmetric)
            {
                foreach (var s in this.StackupImpl.Stacks)
                {
                    s.IsSymmetric = stack.IsSymmetric;
                }
                this.MakeLayerStackSymmetric();

                this.UpdateAllLayerStackInfos();
                this.RebuildAllLayerProperties();
            }
        }

        private void UpdateLayerStackInfo(LayerStack stack)
        {
            // Replaces the cached info. Available layer types, symmetric master lookups and layer
            // indexes read from it, so it must be rebuilt after layer order or enabled state
            // changes.
            stack.LayerStackInfo = StackupInfoService.CreateLayerStackInfo(StackupImpl, stack.Id);
        }

        private void UpdateAllLayerStackInfos()
        {
            foreach (var stack in this.StackupImpl.Stacks)
            {
                UpdateLayerStackInfo(stack);
            }
        }

        public void DeleteLayerStack(Guid stackId)
        {
            // Throws when the stack is missing. Then removes its exclusive layers, the stack and
            // its transmission lines, and fixes up the remaining stacks.
            var stack = this.StackupImpl.Stacks.Dictionary.GetOrDefault(stackId, null);

            if (stack == null)
            {
                throw new ArgumentException($"Stack not found: {stackId}", nameof(stackId));
            }

            //Note: Delete shared layer in flex with unique lamination extension. (start)
            foreach (var layer in stack.Layers.Where(x=>x.IsEnabled).ToList())
            {
                // A layer that is not shared is deleted from the whole stackup when every other
                // stack holds it disabled.
                if (!layer.IsShared &&
                    layer.IsEnabled &&
                    this.StackupImpl.Stacks.Where(x => x != stack).All(x =>
                                                    x.Layers.ContainsKey(layer.Id) &&
                                                    x.Layers.GetByKey(layer.Id).IsEnabled == false))
                {
                    // When this is the only stack, All over no other stacks is true, so every
                    // enabled non-shared layer is deleted.
                    this.DeleteLayerImpl(layer.Id);
                }
            }
            //Note: Delete shared layer in flex with unique lamination extension. (finish)

            var defaultStack = this.StackupImpl.DefaultStack;

            // defaultStack was captured before removal, so the code can tell below whether the
            // deleted stack was the default.
            this.StackupImpl.Stacks.RemoveByKey(stackId);

            var newDefaultStack = this.EnsureDefaultStack();

            // Transmission lines are keyed by stack id, so every line of the removed stack goes.
            this.StackupImpl.TransmissionLines.RemoveAll(tl => tl.Id.StackId == stackId);

            // A single remaining stack has all of its layers enabled.
            if (this.StackupImpl.Stacks.Count == 1)
            {
                var stackup = this.StackupImpl.Stacks.First();
                foreach (var layer in stackup.Layers)
                {
                    layer.IsEnabled = true;
                }
            }

            // need to move shared layers to new default stack
            if (newDefaultStack != null && stack == defaultStack)
            {
                // Expects every layer of the new default stack to exist in the deleted stack. The
                // name is always taken over, but properties only for missing keys.
                foreach (var layer in newDefaultStack.Layers)
                {
                    var sourceLayer = stack.Layers.GetByKey(layer.Id);
                    layer.Name = sourceLayer.Name;

                    foreach (var sourceLayerProperty in sourceLayer.Properties)
                    {
                        if (!layer.Properties.ContainsKey(sourceLayerProperty.Key))
                        {
                            layer.Properties.Add(sourceLayerProperty.Key, sourceLayerProperty.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only disables layers, never re-enables them. A missing stack info is built first,
        /// because the available types come from it.
        /// </summary>
        private void DisableUnsupportedLayerInStacks()
        {
            foreach (var stack in this.StackupImpl.Stacks)
            {
                if (stack.LayerStackInfo == null)
                {
                    this.UpdateLayerStackInfo(stack);
                }

                var stackLayerTypes = stack.LayerStackInfo.GetAvailableLayerTypesForStack();

                foreach (var layer in stack.Layers)
                {
                    if (!stackLayerTypes.Any(x => x.Id == layer.TypeId))
                    {
                        layer.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Covers stack layers only, not template layers.
        /// </summary>
        private void RebuildAllLayerProperties()
        {
            foreach (var stack in this.StackupImpl.Stacks)
            {
                foreach (var layer in stack.Layers)
                {
                    layer.AggregatedProperties.Update();
                }
            }
        }

        /// <summary>
        /// True only in rigid-flex-2 documents when several stacks share the template and some
        /// consecutive pair of them differs in layer count, layer ids or enabled states.
        /// </summary>
        public bool IsIndividualTemplateRequired(Guid? stackTemplateId)
        {
            //Note: if the Fab doesn't support the Unique lamination schema, it doesn't matter. (common template is used)
            if (!this.Document.IsRigidFlex2)
            {
                return false;
            }

            if (stackTemplateId == null)
            {
                return false;
            }

            var stackupsWithSameTemplateId = this.StackupImpl.Stacks.Where(x => x.TemplateId == stackTemplateId).ToArray();

            if (stackupsWithSameTemplateId.Length <= 1)
            {
                return false;
            }

            var srcStack = stackupsWithSameTemplateId[0];

            // Each stack is compared with the one before it. Stacks with 10, 10 and 12 layers give
            // true at the second comparison.
            foreach (var stack in stackupsWithSameTemplateId.Skip(1))
            {
                if (stack.Layers.Count != srcStack.Layers.Count)
                {
                    return true;
                }
                //Note: The template can have the same number of layers with your own content. 

                if (HasSameLayers(stack, srcStack))
                {
                    // HasSameLayers returns true when the two stacks differ, so reaching this line
                    // means a difference was found.
                    return true;
                }

                srcStack = stack;
            }

            return false;
        }

        /// <summary>
        /// Walks only sourceStack's layers. Returns true at the first layer that destinationStack
        /// lacks or whose IsEnabled differs, and false when none differ.
        /// </summary>
        private bool HasSameLayers(LayerStack sourceStack, LayerStack destinationStack)
        {
            foreach (var sourceLayer in sourceStack.Layers)
            {
                if (!destinationStack.Layers.ContainsKey(sourceLayer.Id))
                {
                    return true;
                }

                if (destinationStack.Layers.GetByKey(sourceLayer.Id).IsEnabled != sourceLayer.IsEnabled)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns silently when the pattern is missing. The stack copies the pattern's attributes,
        /// TemplateId included, so both stacks share a template. Its layers, spans and transmission
        /// lines are cloned before the stack is added last.
        /// </summary>
        public void CreateLayerStackBasedOnPattern(Guid stackId, Guid patternId)
        {
            var pattern = this.StackupImpl.Stacks.Dictionary.GetOrDefault(patternId, null);

            if (pattern == null)
            {
                return;
            }

            var stack = new LayerStack(stackId);
            stack.IsSymmetric = pattern.IsSymmetric;
            stack.IsFlex = pattern.IsFlex;
            stack.IsManaged = pattern.IsManaged;
            stack.LibraryCompliance = pattern.LibraryCompliance;
            stack.Name = pattern.Name;
            stack.Type = pattern.Type;
            stack.TemplateId = pattern.TemplateId;

            foreach (var patternLayer in pattern.Layers)
            {
                var layer = new Layer(this.StackupImpl, patternLayer.Id, "StackupDocument");
                patternLayer.CopyTo(layer);
                layer.StackId = stack.Id;
                stack.Layers.Add(layer);
            }

            this.CloneViaSpanStructure(stack, pattern);
            this.CloneDrillSpanStructure(stack, pattern);
            this.CloneTransmissionLines(stack, pattern);
            this.StackupImpl.Stacks.Add(stack);
        }

        /// <summary>
        /// Each stack without a template gets a new template copied from it and is linked to it.
        /// The template's drill and via spans are cleared, and stacks that already have a template
        /// are untouched.
        /// </summary>
        public void GenerateDefaultTemplates()
        {
            foreach (var stack in this.StackupImpl.Stacks)
            {
                if (stack.TemplateId == null)
                {
                    var templateId = Guid.NewGuid();
                    var template = new LayerStack(templateId);
                    stack.CopyTo(this.StackupImpl, template);
                    stack.TemplateId = templateId;

                    template.DrillSpans.Clear();
                    template.ViaSpans.Clear();

                    this.StackupImpl.StackTemplates.Add(template);
                }
            }
        }

        /// <summary>
        /// Throws for an unknown type, a missing stack or a duplicate id. The reference layer and
        /// the rigid-flex advanced feature decide whether the new layer is spread across stacks and
        /// marked shared.
        /// </summary>
        public ILayer InsertLayer(Guid stackId, Guid? id, Guid layerTypeId, Guid? refLayerId, bool insertBefore)
        {
            var layerType = this.Document.LayerSchema.GetTypeMetadata(layerTypeId);

            if (layerType == null)
            {
                throw new ArgumentException($"Layer type not found: {layerTypeId}", nameof(layerTypeId));
            }

            var stack = this.StackupImpl.Stacks.Dictionary.GetOrDefault(stackId, null);

            if (stack == null)
            {
                throw new ArgumentException($"Stack not found: {stackId}", nameof(stackId));
            }

            if (id.HasValue && stack.Layers.ContainsKey(id.Value))
            {
                throw new ArgumentException($"Layer already exists: {id}", nameof(id));
            }

            bool isRigidFlexAdvancedFeature = this.Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(FeatureDescriptors.RigidFlexAdvancedFeature.Id);
            ILayer result;
            var layerId = id ?? Guid.NewGuid();

            if (refLayerId != null)
            {
                var referenceLayer = stack.Layers.GetByKey(refLayerId.Value);

                // A shared reference, or the feature being off, leads to the vertical path;
                // otherwise the HDI path is taken.
                if (referenceLayer.IsShared == true || !isRigidFlexAdvancedFeature)
                {
                    //Note: Vertical lamination scheme, "PP and Core" and "RigidFlex with unique lamination"
                    bool isChangeNeeded = this.GetIsSharedLayerState(stack, referenceLayer, insertBefore) || !isRigidFlexAdvancedFeature;

                    // isChangeNeeded is passed to InsertLayerToStack, and below it decides whether
                    // the other stacks are updated.
                    result = this.InsertLayerToStack(stack, layerId, layerTypeId, refLayerId, insertBefore, isChangeNeeded);

                    if (isChangeNeeded)
                    {
                        foreach (var addedStack in this.StackupImpl.Stacks.Where(x => x != stack))
                        {
                            // GetByKey(result.Id) below expects the new layer to exist in each
                            // other stack by this point.
                            var addedReferenceLayer = addedStack.Layers.GetByKey(refLayerId.Value);
                            if (this.GetIsSharedLayerState(addedStack, addedReferenceLayer, insertBefore) || !isRigidFlexAdvancedFeature)
                            {
                                var newLayer = addedStack.Layers.GetByKey(result.Id);
                                newLayer.IsShared = true;
                                // In the other stacks the new layer is shared, but enabled only
                                // when rigid-flex advanced is active; with the feature off it
                                // stays disabled there.
                                newLayer.IsEnabled = isRigidFlexAdvancedFeature;

                                //Update index in StackupInfo
                                this.UpdateLayerStackInfo(addedStack);
                            }
                        }
                    }
                }
                else
                {
                    //Note: HDI scheme
                    result = this.InsertLayerToStack(stack, layerId, layerTypeId, refLayerId, insertBefore, !isRigidFlexAdvancedFeature);
                }

                //Note SymmetryInfo: Shared state needs to be set to the same value in the overlays.
                if (result.IsShared)
                {
                    // The shared state spreads in the insert direction from the new layer.
                    this.SetSharedToLayersAfterCurrent(insertBefore, result);

                    if (stack.IsSymmetric)
                    {
                        // In a symmetric stack the mirrored partner spreads the shared state in
                        // the opposite direction.
                        var symmetricMaster = stack.LayerStackInfo?.GetSymmetricMasterLayer(result.Id);

                        if (symmetricMaster != null)
                        {
                            this.SetSharedToLayersAfterCurrent(!insertBefore, symmetricMaster);
                        }
                    }
                }
            }
            else
            {
                // Without a reference layer the spreading flag is set only when rigid-flex
                // advanced is off.
                result = this.InsertLayerToStack(stack, layerId, layerTypeId, null, insertBefore, !isRigidFlexAdvancedFeature);
            }

            return result;
        }

        /// <summary>
        /// In each stack, walks the enabled layers forward when insertBefore is true, otherwise
        /// backward. Every layer after the one equal to result is marked shared until an already
        /// shared layer is met. Example: with enabled A, N, B, C where N is result, B unshared and
        /// C shared, B becomes shared and the walk stops at C.
        /// </summary>
        private void SetSharedToLayersAfterCurrent(bool insertBefore, ILayer result)
        {
            foreach (var addedStack in this.StackupImpl.Stacks)
            {
                Layer[] layers;

                if (insertBefore == false)
                {
                    layers = addedStack.Layers.Where(x => x.IsEnabled).Reverse().ToArray();
                }
                else
                {
                    layers = addedStack.Layers.Where(x => x.IsEnabled).ToArray();
                }

                bool found = false;

                foreach (var layer in layers.OfType<Layer>())
                {
                    if (layer == result)
                    {
                        found = true;
                        continue;
                    }

                    if (found)
                    {
                        if (layer.IsShared)
                        {
                            break;
                        }

                        layer.IsShared = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether the enabled neighbour on the insert side of the reference layer is
        /// shared. It is false for a null or disabled reference and at either end.
        /// </summary>
        private bool GetIsSharedLayerState(LayerStack stack, Layer referenceLayer, bool insertBefore)
        {
            if (referenceLayer == null || stack == null)
            {
                return false;
            }

            var layer = stack.Layers.ContainsKey(referenceLayer.Id) ? stack.Layers.GetByKey(referenceLayer.Id) : null;

            if (layer == null || !layer.IsEnabled)
            {
                return false;
            }

            var layers = stack.Layers.Where(x => x.IsEnabled).Select(x=>x.Id).ToArray();

            if (insertBefore)
            {
                // The index counts enabled layers only. With enabled A, B, C, inserting before B
                // checks A, inserting after B checks C, and inserting before A or after C gives
                // false.
                var index = layers.IndexOf(referenceLayer.Id);

                if (index == 0)
                {
                    return false;
                }

                // When inserting before, the layer checked is the preceding one.
                var nextLayerId = layers[index-1];
                return stack.Layers.GetByKey(nextLayerId).IsShared;
            }

            var index2 = layers.IndexOf(referenceLayer.Id);

            if (index2 == (layers.Length - 1))
            {
                return false;
            }

            var nextLayerId2 = layers[index2 + 1];
            return stack.Layers.GetByKey(nextLayerId2).IsShared;

        }
    }
}
