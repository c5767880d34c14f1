/*
 * Builds the view model for one branch of a board stackup document. It holds the branch's name and
 * description, writes edits back through the board editor, and lays out the branch's sections as a
 * grid of layer rows. When the messenger reports change, feature-set or unit-system messages for
 * the same document, it re-reads the branch, synchronises its section view models and refills each
 * section's Layers. In rigid-flex2 documents it aligns each child section with its parent section,
 * resizes SizeRation row counts, widens already laid-out sections to keep rows level, flags
 * mismatched materials and pads every section to the tallest one. A child is aligned against
 * whatever its parent's Layers hold at that moment, so the result depends on parents coming before
 * their children in BranchSections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Wpf.ViewModels;
using Melnotro.ExtensibleLibraries.Infrastructure.Xpf.ComponentModel;
using Melnotro.ExtensibleLibraries.Infrastructure.Xpf.ViewModels;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.UI.Properties;

namespace Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels
{
    /// <summary>
    /// Represents a branch view model for displaying branch information.
    /// </summary>
    public class BoardBranchViewModel : DocumentViewChildViewModelBase, IBranchData
    {
        /// <summary>
        /// Base of every ViewId. GetViewId appends the branch id, giving "BoardBranch.{id}", or
        /// "BoardBranch.(Null)" when there is no branch.
        /// </summary>
        public const string CViewId = "BoardBranch";
        /// <summary>
        /// Fallback row count. It is used for LayerRowsCount when no section supplies one, and as
        /// the padding height when every section reports zero rows.
        /// </summary>
        private const int DefaultBranchRowCount = 10;
        // The longest name and description a branch takes (net48 has no constants on IBranch).
        private const int MaxNameLength = 255;
        private const int MaxDescriptionLength = 1024;
        public static string GetViewId(Guid? branchId) => branchId is not null ? $"{CViewId}.{branchId}" : $"{CViewId}.(Null)";

        /// <inheritdoc/>
        public override string ViewId => GetViewId(SourceBranch?.Id);

        /// <summary>
        /// Gets or sets the source branch for this view model.
        /// </summary>
        public IBranch SourceBranch { get; private set; }

        /// <summary>
        /// Reads SourceBranch without a null check, unlike ParentBranchId, so a source branch must
        /// be set before Id is read.
        /// </summary>
        public Guid Id => SourceBranch.Id;

        /// <summary>
        /// Yields null both for a root branch and when SourceBranch itself is null.
        /// </summary>
        public Guid? ParentBranchId => SourceBranch?.ParentBranchId;

        /// <summary>
        /// True for a branch with no parent, and also true while SourceBranch is null, because
        /// ParentBranchId is then null.
        /// </summary>
        public bool IsDefault => ParentBranchId == null;

        /// <summary>
        /// Ids of the layer stacks referenced by any stack in any section. Each refresh clears it,
        /// and only the rigid-flex2 layout refills it.
        /// </summary>
        public HashSet<Guid> UsedLayerStacks { get; } = [];

        /// <summary>
        /// Backing list that is synchronised against the document's sections on each refresh. It is
        /// exposed only as a read-only view.
        /// </summary>
        private readonly List<BranchSectionViewModel> branchSections = [];

        /// <inheritdoc/>
        public IReadOnlyList<BranchSectionViewModel> BranchSections => branchSections;

        /// <summary>
        /// Backing field for Name. It is loaded from SourceBranch during a refresh.
        /// </summary>
        private string name;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [StringLength(MaxNameLength)]
        [Required]
        public string Name
        {
            get => name;
            // When the value changes, UpdateSourceBranch runs and writes this view model back to
            // the document through the board editor.
            set => this.SetAndNotify(ref name, value, onChanged: UpdateSourceBranch);
        }

        /// <summary>
        /// Backing field for Description. It is loaded from SourceBranch during a refresh.
        /// </summary>
        private string description;

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [StringLength(MaxDescriptionLength)]
        public string Description
        {
            get => description;
            // Follows the same write-back path as Name, so a description edit also updates the
            // document.
            set => this.SetAndNotify(ref description, value, onChanged: UpdateSourceBranch);
        }

        /// <summary>
        /// Gets the branch sections.
        /// </summary>
        IReadOnlyHashedList<Guid, IBranchSectionData> IBranchData.BranchSections => null;

        /// <summary>
        /// Backing field for LayerRowsCount. After a refresh it is taken from the first section.
        /// </summary>
        private int layerRowsCount;

        /// <summary>
        /// Gets or sets count of row for the layers grid.
        /// </summary>
        public int LayerRowsCount
        {
            get => layerRowsCount;
            // Only raises a change notification; nothing is written to the document.
            set => this.SetAndNotify(ref layerRowsCount, value);
        }

        /// <summary>
        /// Raised once after a refresh has rebuilt the layers of every section. It is not raised
        /// when the branch has no sections.
        /// </summary>
        public event EventHandler BranchSectionChanged;

        /// <summary>
        /// Only stores the branch. Names and sections are loaded later through
        /// UpdateFromSourceCore.
        /// </summary>
        public BoardBranchViewModel(DocumentViewModelBase parentViewModel, IBranch branch) : base(parentViewModel)
        {
            SourceBranch = branch;
        }

        /// <summary>
        /// Same as the other constructor, but for a child view model as parent.
        /// </summary>
        public BoardBranchViewModel(DocumentViewChildViewModelBase parentViewModel, IBranch branch) : base(parentViewModel)
        {
            SourceBranch = branch;
        }

        /// <summary>
        /// Check existence of SourceBranch in the document
        /// </summary>
        private bool IsValidSourceObject()
        {
            // Guards refreshes against a branch that has been removed from the document's stackup,
            // or a view model that was never given a branch.
            return SourceBranch != null && Document.Stackup.Branches.ContainsKey(SourceBranch.Id);
        }

        /// <summary>
        /// Returns null until the first refresh has set Name.
        /// </summary>
        public override string ToString() => Name;

        protected override void SubscribeMessenger()
        {
            // The base subscriptions are kept; this override adds three message types, and
            // UnsubscribeMessenger must mirror each of them.
            base.SubscribeMessenger();

            Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Register<DocumentFeatureSetChangedMessage>(this, OnDocumentFeatureSetChangedMessage);
            Messenger.Register<UnitSystemChangedInternalMessage>(this, OnUnitSystemChanged);
        }

        protected override void UnsubscribeMessenger()
        {
            // Unregisters exactly the handlers registered in SubscribeMessenger, so both lists
            // must change together.
            base.UnsubscribeMessenger();

            Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
            Messenger.Unregister<DocumentFeatureSetChangedMessage>(this, OnDocumentFeatureSetChangedMessage);
            Messenger.Unregister<UnitSystemChangedInternalMessage>(this, OnUnitSystemChanged);
        }

        private void OnDocumentFeatureSetChangedMessage(DocumentFeatureSetChangedMessage message)
        {
            // Each handler first drops messages whose DocumentId differs from this view model's
            // document.
            if (message.DocumentId != Document.DocumentId)
                return;

            // A feature-set change can switch the layout mode, so it runs the full refresh,
            // including the base.
            UpdateFromSource();
        }

        private void OnUnitSystemChanged(UnitSystemChangedInternalMessage message)
        {
            if (message.DocumentId != Document.DocumentId)
                return;

            // Unit changes also go through the full refresh, so values shown in the new units are
            // reloaded.
            UpdateFromSource();
        }

        private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
        {
            if (message.DocumentId != Document.DocumentId)
                return;

            // Only aggregated changes that touch branches, sections, section stacks, stacks or
            // layers rebuild the branch. Other changes leave the view as it is.
            if (message.HasBranchSectionMessages || message.HasBranchSectionStackMessages || message.HasLayerMessages || message.HasStackMessages || message.HasBranchMessages)
                UpdateBranchPropertiesFromSource();
        }

        protected virtual void OnBranchSectionChanged()
        {
            // Subscribers receive this view model as the sender and no event data.
            BranchSectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateSourceBranch()
        {
            // Hands UpdateSource an action title formatted with the current name and a local
            // function that applies the edit.
            UpdateSource(string.Format(Resources.UIAction_ChangeBranchProperties, Name), ApplyChangesToSource);

            // The whole view model is passed as IBranchData. If the document has no editor or
            // board editor, nothing is written.
            void ApplyChangesToSource() => Document.DocumentEditor?.BoardEditor?.UpdateBranch(this);
        }

        /// <inheritdoc/>
        protected override void UpdateFromSourceCore(bool initializing)
        {
            // The base runs first. A view model without a branch then stops, leaving its
            // properties as they were.
            base.UpdateFromSourceCore(initializing);
            if (SourceBranch == null)
                return;

            UpdateBranchPropertiesFromSource();
        }

        private void UpdateBranchPropertiesFromSource()
        {
            // Stops silently if the branch is no longer in the document, so stale view models keep
            // their last layout.
            if (!IsValidSourceObject())
                return;

            // Sections are read from the document's current copy of the branch, found by id. Null
            // sections are treated as an empty list.
            var sections = Document.Stackup.Branches.GetByKey(SourceBranch.Id).BranchSections ?? (IReadOnlyList<IBranchSection>)Array.Empty<IBranchSection>();
            // Both collections are cleared before the rebuild, so nothing from the previous layout
            // survives a refresh.
            branchSections.Clear();
            UsedLayerStacks.Clear();

            // In single-layer rigid-flex2 mode with several sections, root sections (those with no
            // ParentSectionId) are dropped. For example, root A with children B and C shows only B
            // and C.
            if (IsSingleLayerMode && IsRigidFlex2 && sections.Count > 1)
            {
                sections = sections.Where(section => section.ParentSectionId.HasValue).ToList();
            }


            // Name and Description are assigned inside the update-from-source scope. Section view
            // models are matched to sources by BranchSectionId, and a new one is created for any
            // source with no match.
            using (NewUpdateFromSourceScope())
            {
                Name = SourceBranch.Name;
                Description = SourceBranch.Description;

                branchSections.SynchronizeVMWith(sections,
                    (src, dst) => src.BranchSectionId == dst.BranchSectionId, // match by id
                    src => new BranchSectionViewModel(this, src)); // create new
            }

            // With no sections, LayerRowsCount keeps its old value and BranchSectionChanged is not
            // raised.
            if (BranchSections.Count == 0)
                return;

            // The document's rigid-flex2 flag chooses between the aligned layout and plain
            // stacking of stack layers.
            if (Document.IsRigidFlex2)
            {
                FillSectionsLayerStructureForRigidFlex2();
            }
            else
            {
                FillSectionsLayerStructureForRigidFlex();
            }
            // The first section's row count stands for the whole branch grid.
            LayerRowsCount = BranchSections.FirstOrDefault()?.LayerRowsCount ?? DefaultBranchRowCount;
            OnBranchSectionChanged();
        }

        /// <summary>
        /// Non-rigid-flex2 layout: each non-blank section lists its stacks' layers one after
        /// another in Stacks order. There is no alignment, padding or material check, and blank
        /// sections stay empty.
        /// </summary>
        private void FillSectionsLayerStructureForRigidFlex()
        {
            foreach (var branchSection in BranchSections)
            {
                branchSection.Layers.Clear();
                if (branchSection.IsBlank) continue;

                foreach (var stack in branchSection.Stacks)
                {
                    branchSection.Layers.AddRange(stack.Layers);
                }

                // Indexes are assigned only after all of the section's layers are in place.
                branchSection.FillLayerIndexes();
            }
        }

        private void FillSectionsLayerStructureForRigidFlex2()
        {
            // Collects each distinct layer stack id used by any section before the layers are
            // aligned.
            foreach (var stack in BranchSections.SelectMany(x => x.Stacks))
            {
                // Stacks with no layer stack id are not recorded.
                if (stack.LayerStackId is null) continue;

                if (!UsedLayerStacks.Contains(stack.LayerStackId.Value))
                {
                    UsedLayerStacks.Add(stack.LayerStackId.Value);
                }
            }


            // Runs the parent/child alignment once the used stacks are known.
            FillSectionsLayerStructure();
        }

        /// <summary>
        /// Parent/Child:
        ///          Top     Core    Core    Core    Bottom (Wider - optional)
        /// Branch 0 Air Gap Air Gap Air Gap Air Gap Solder
        /// Branch 1 Air Gap Air Gap Air Gap Air Gap Prepreg Outline
        /// Branch 2 Air Gap Air Gap Air Gap Core    Core    Core  Core    Outline     
        /// Branch 3 Air Gap Prepreg HTE     Prepreg Core Core Prepreg Prepreg HTE  Prepreg Copper
        /// </summary>
        private void FillSectionsLayerStructure()
        {
            // Sections already laid out in this pass. Later alignment steps insert rows into them
            // so that their rows stay level with the section being built.
            var processedSections = new List<BranchSectionViewModel>();
            // Shared across all sections. It holds outer layers of critical stacks, whose material
            // comparison is skipped in later passes.
            var individualOutlineLayers = new List<LayerSectionViewModel>();
            foreach (var section in BranchSections)
            {
                // Blank sections are only cleared here; they get rows later from the padding step.
                section.Layers.Clear();

                // Process section
                if (!section.IsBlank)
                {
                    // Layers are first built and matched against the parent, then shifted down
                    // with leading air gaps. The section is added to processedSections only after
                    // both steps, so it is never widened by the expansions it triggers itself.
                    MatchLayersWithParentSection(section, processedSections, individualOutlineLayers);
                    FillSectionLayerStructure(section, processedSections);
                    processedSections.Add(section);
                }
            }

            // equalizing count of layers in all sections
            var sectionWithMaxLayerCount = (BranchSections.Max(x => x.LayerRowsCount));
            // If every section reports zero rows, each one is padded to the default height, for
            // example ten air-gap rows each.
            if (sectionWithMaxLayerCount == 0)
                sectionWithMaxLayerCount = DefaultBranchRowCount;
            foreach (var section in BranchSections)
            {
                // Process air gaps in the end of section
                if (section.LayerRowsCount < sectionWithMaxLayerCount)
                {
                    // For example, if the tallest section has 14 rows and this one has 9, five
                    // air-gap rows are appended at its bottom.
                    var diff = sectionWithMaxLayerCount - section.LayerRowsCount;
                    var airGaps = GetAirGapModels(diff);
                    section.Layers.AddRange(airGaps);
                }

                // Indexes are filled after padding, so the appended air gaps are numbered too.
                section.FillLayerIndexes();
            }
        }

        /// <summary>
        /// Places each of a child section's stacks at the position of its parent layer in the
        /// parent section. Dielectric and copper runs are matched on both sides, and SizeRation
        /// values are trimmed or padded so that rows line up.
        /// </summary>
        private void MatchLayersWithParentSection(BranchSectionViewModel section, List<BranchSectionViewModel> processedSections, List<LayerSectionViewModel> individualOutlineLayers)
        {
            // find corresponding section in parent branch
            var parentSection = BranchSections.FirstOrDefault(x => x.Id == section.ParentSectionId);
            // A root section, or one whose parent section is not in this branch, just lists its
            // stacks' layers in order.
            if (parentSection == null)
            {
                foreach (var stack in section.Stacks)
                {
                    section.Layers.AddRange(stack.Layers);
                }

                return;
            }

            // Maps each anchored stack to the parent layer it hangs from. Two stacks with the same
            // ParentLayerId would make ToDictionary throw.
            var parentStackIndex = section.Stacks
                .Where(s => s.ParentLayerId is not null)
                .ToDictionary(s => s.ParentLayerId.Value, stack => stack);

            // Rows of the parent section between the bottom of the last placed stack and the
            // current parent layer. A negative value means the last stack runs past its parent
            // layer.
            var offset = 0;
            var stacksIsAlreadyInserted = false;
            var insertedStacks = new HashSet<Guid>();
            foreach (var parentLayer in parentSection.Layers)
            {
                // Air gaps and parent rows with no layer id count only once a stack has been
                // placed. Rows above the first stack are padded later by
                // FillSectionLayerStructure.
                if (parentLayer.IsAirGap || parentLayer.LayerId == null)
                {
                    if (stacksIsAlreadyInserted)
                        offset += parentLayer.SizeRation;

                    continue;
                }

                var parentLayerId = parentLayer.LayerId.Value;
                if (parentStackIndex.ContainsKey(parentLayerId))
                {
                    var stack = parentStackIndex[parentLayerId];
                    // Removing the entry means each stack is placed at most once.
                    parentStackIndex.Remove(parentLayerId);
                    insertedStacks.Add(stack.Id);

                    // Both lists run from the anchor outwards: parent layers above the anchor,
                    // nearest first, and the stack's layers above its own anchor layer, nearest
                    // first.
                    var parentLayersBefore = parentSection.Layers.TakeWhile(x => x.LayerId != parentLayerId).Reverse().ToList();
                    var sourceLayersBefore = stack.Layers.TakeWhile(x => x.LayerId != stack.LayerId).Reverse().ToList();

                    // Parent layers from other stacks are dropped before matching, so only layers
                    // of the anchoring stack are compared.
                    RemoveUnmatchedLayers(parentLayersBefore, stack);

                    MatchLayers(parentLayersBefore, sourceLayersBefore, stack,
                        parentSection, processedSections, individualOutlineLayers);

                    // SkipWhile keeps the anchor itself, so the lower half of the match starts
                    // with the anchor layers.
                    var parentLayersAfter = parentSection.Layers.SkipWhile(x => x.LayerId != parentLayerId).ToList();
                    var sourceLayersAfter = stack.Layers.SkipWhile(x => x.LayerId != stack.LayerId).ToList();
                    RemoveUnmatchedLayers(parentLayersAfter, stack);
                    MatchLayers(parentLayersAfter, sourceLayersAfter, stack,
                        parentSection, processedSections, individualOutlineLayers);

                    if (stacksIsAlreadyInserted)
                    {
                        // The previous stack overhangs. Rows are taken from the last non-empty
                        // layers of the section, which are marked overlapped. For example, with an
                        // overhang of 3 and a last layer of 2 rows, that layer drops to 0 and the
                        // next one loses 1.
                        if (offset < 0)
                        {
                            var absOffset = -offset;
                            while (absOffset > 0)
                            {
                                var layer = section.Layers.Last(x => x.SizeRation != 0);

                                var newValue = layer.SizeRation - absOffset;
                                layer.IsOverlapped = true;
                                if (newValue > 0)
                                {
                                    layer.SizeRation = newValue;
                                    break;
                                }

                                layer.SizeRation = 0;
                                absOffset = -newValue;
                            }
                        }
                        else
                        {
                            // Rows the new stack occupies above its anchor layer. Only the
                            // remainder of the gap needs padding.
                            var stackLayers = stack.Layers.TakeWhile(x => x.LayerId != stack.LayerId).ToList();
                            var stackLayersOffset = stackLayers.Sum(x => x.SizeRation);
                            // For example, an offset of 1 with one row above the anchor gives a
                            // delta of 0, so no padding is added. With no rows above the anchor,
                            // the whole offset is padded.
                            var delta = stackLayersOffset > 0 ? offset - stackLayersOffset : offset;
                            if (delta < 0)
                            {
                                // The new stack's upper layers are taller than the gap. The last
                                // placed layer is marked overlapped, and the stack's own upper
                                // layers shrink from the top until the excess is gone or no layer
                                // has rows left.
                                section.Layers.Last(x => x.SizeRation != 0).IsOverlapped = true;
                                var absDelta = -delta;
                                while (absDelta > 0)
                                {
                                    var layer = stackLayers.FirstOrDefault(x => x.SizeRation > 0);
                                    if (layer == null)
                                        break;
                                    
                                    layer.IsOverlapped = true;
                                    var newValue = layer.SizeRation - absDelta;
                                    if (newValue > 0)
                                    {
                                        layer.SizeRation = newValue;
                                        break;
                                    }

                                    layer.SizeRation = 0;
                                    absDelta = -newValue;
                                }
                            }
                            else
                            {
                                // Delta is at least zero here, so this pads the gap with delta
                                // air-gap rows.
                                foreach (var layer in GetAirGapModels(delta <= 0 ? 0 : delta))
                                {
                                    section.Layers.Add(layer);
                                }
                            }
                        }
                    }

                    // The stack's layers follow any padding, so the anchor layer lands next to its
                    // parent layer.
                    section.Layers.AddRange(stack.Layers);
                    // For example, a parent layer of 3 rows with a stack that has 4 rows from its
                    // anchor down gives an offset of -1. A following 2-row air gap then raises the
                    // offset to 1.
                    offset = parentLayer.SizeRation - stack.Layers.SkipWhile(l => l.LayerId != stack.LayerId).Sum(x => x.SizeRation);
                    stacksIsAlreadyInserted = true;
                }
                else if (stacksIsAlreadyInserted)
                {
                    offset += parentLayer.SizeRation;
                }
            }

            // Stacks whose parent layer never appeared, or that have no parent layer, go to the
            // end in Stacks order.
            foreach (var stack in section.Stacks.Where(s => !insertedStacks.Contains(s.Id)))
            {
                section.Layers.AddRange(stack.Layers);
            }
        }

        /// <summary>
        /// Excludes stacks that is not direct child of section's stack
        /// </summary>
        private void RemoveUnmatchedLayers(List<LayerSectionViewModel> parentLayers, BranchSectionStackViewModel stack)
        {
            var layersToRemove = new List<LayerSectionViewModel>();
            foreach (var layer in parentLayers)
            {
                // Layers with no id, and every layer when the stack has no parent layer, are kept.
                if (layer.LayerId is not null
                    && stack.ParentLayerId is not null)
                {
                    // Layers are compared by the stack part of their ids. For example, if the
                    // parent layer is in stack P, layers from stack Q are removed from the working
                    // list.
                    if (layer.LayerId.Value.StackId != stack.ParentLayerId.Value.StackId)
                    {
                        layersToRemove.Add(layer);
                    }
                }
            }

            // Removal happens in a second pass because the list cannot change while it is being
            // enumerated.
            foreach (var layer in layersToRemove)
            {
                parentLayers.Remove(layer);
            }
        }

        /// <summary>
        /// Walks one half of a stack (above or below the anchor) against the matching half of the
        /// parent. Each loop pass pairs one dielectric run plus the next electric layer on both
        /// sides, resizing rows and flagging mismatches. The remaining layers then go to outline
        /// validation.
        /// </summary>
        private void MatchLayers(IList<LayerSectionViewModel> parentLayers, IList<LayerSectionViewModel> sourceLayers, BranchSectionStackViewModel sourceSection,
            BranchSectionViewModel parentSection, List<BranchSectionViewModel> processedSections, List<LayerSectionViewModel> individualOutlineLayers)
        {
            var sLayers = new List<LayerSectionViewModel>();
            var sPLayers = new List<LayerSectionViewModel>();
            // Splits the child's layers into shared and non-shared lists, keeping order. Only
            // shared layers take part in the run-by-run matching.
            FillSharedAndNoneSharedLayers(sourceLayers, sLayers, sPLayers);

            var parentLayersToValidate = new List<LayerSectionViewModel>();
            var parentNoneSharedLayersToValidate = new List<LayerSectionViewModel>();
            FillSharedAndNoneSharedLayers(parentLayers, parentLayersToValidate, parentNoneSharedLayersToValidate);

            // If either side has no shared layers, the matching loop is skipped and every layer
            // goes straight to outline validation.
            if (parentLayersToValidate.Count == 0 || sLayers.Count == 0)
            {
                FillUnmatchedLayers(parentLayersToValidate, parentNoneSharedLayersToValidate, sLayers, sPLayers);
                ValidateOutlineLayers(sPLayers, parentNoneSharedLayersToValidate, sourceSection, individualOutlineLayers);
                return;
            }

            // Continues while both sides still have an electric layer; each pass removes at least
            // one electric layer from each side.
            while (parentLayersToValidate.Any(x => x.IsElectric) && sLayers.Any(x => x.IsElectric))
            {
                var parentGap = parentLayersToValidate.TakeWhile(x => !x.IsElectric).ToList();
                var sourceGap = sLayers.TakeWhile(x => !x.IsElectric).ToList();
                // Row heights of the dielectric runs that come before the next electric layer on
                // each side.
                var parentDielectricOffset = parentGap.Sum(x => x.SizeRation);
                var sourceDielectricOffset = sourceGap.Sum(x => x.SizeRation);

                // Both sides start with an electric layer, so they are paired directly.
                if (parentDielectricOffset == 0 && sourceDielectricOffset == 0)
                {
                    ProcessElectricalLayers(parentLayersToValidate, sLayers, parentGap, sourceGap, parentSection, processedSections);
                    continue;
                }

                if (parentDielectricOffset == 0)
                {
                    // The parent starts with copper while the child has dielectric first. The
                    // parent's copper is folded into its gap together with the dielectrics that
                    // follow it.
                    var parentLayer = parentLayersToValidate[0];
                    //get next electric layer
                    var hasNextSynthetic = parentLayersToValidate.Any(x => x.IsElectric && x != parentLayer);
                    // With no further parent electric layer, the method returns here without
                    // outline validation.
                    if (!hasNextSynthetic)
                        return;

                    parentGap = parentLayersToValidate.Skip(1).TakeWhile(x => !x.IsElectric).ToList();
                    parentGap.Insert(0, parentLayer);
                    parentDielectricOffset = parentGap.Sum(x => x.SizeRation);
                }

                if (sourceDielectricOffset == 0)
                {
                    // The child starts with copper while the parent has dielectric first, so the
                    // child's copper is folded into its gap.
                    var sourceLayer = sLayers[0];
                    var hasNextSource = sLayers.Any(x => x.IsElectric && x != sourceLayer);
                    if (!hasNextSource)
                    {
                        // With no further child electric layer, this copper layer is stretched
                        // over the parent gap plus the parent's next copper and flagged as an
                        // invalid sequence. For example, a 3-row gap and a 1-row copper layer give
                        // 4 rows.
                        sourceLayer.SizeRation = parentDielectricOffset;
                        sourceLayer.SizeRation += parentLayersToValidate.FirstOrDefault(x => x.IsElectric)?.SizeRation ?? 0;
                        
                        sourceLayer.IsMaterialsMismatched = true;
                        sourceLayer.MaterialMismatchReason = Resources.UIBoard_Validations_InvalidLayerSequance;
                        return;
                    }

                    sourceGap = sLayers.Skip(1).TakeWhile(x => !x.IsElectric).ToList();
                    sourceGap.Insert(0, sourceLayer);
                    sourceDielectricOffset = sourceGap.Sum(x => x.SizeRation);
                }

                // The parent run is taller, so the child's run is grown. Materials are compared
                // only if no parent gap layer is already flagged.
                if (parentDielectricOffset > sourceDielectricOffset)
                {
                    TryFitByParentLayers(parentDielectricOffset, sourceDielectricOffset, sourceGap);

                    if (!parentGap.Any(x => x.IsMaterialsMismatched))
                    {
                        ValidateDielectricMaterials(sourceGap, parentGap);
                    }
                }
                else if (sourceDielectricOffset > parentDielectricOffset)
                {
                    // The child run is taller, so it is shrunk first; any remaining difference is
                    // added to the parent's dielectrics.
                    TryFitByChildLayers(sourceDielectricOffset, parentDielectricOffset, parentGap, sourceGap, parentSection, processedSections);

                    if (!parentGap.Any(x => x.IsMaterialsMismatched))
                    {
                        ValidateDielectricMaterials(sourceGap, parentGap);
                    }
                }

                // Runs of equal non-zero height skip resizing and the material check, and go
                // straight to pairing.
                ProcessElectricalLayers(parentLayersToValidate, sLayers, parentGap, sourceGap, parentSection, processedSections);
            }

            FillUnmatchedLayers(parentLayersToValidate, parentNoneSharedLayersToValidate, sLayers, sPLayers);
            ValidateOutlineLayers(sPLayers, parentNoneSharedLayersToValidate, sourceSection, individualOutlineLayers);
        }

        /// <summary>
        /// Merge two collection to validate outer layers
        /// </summary>
        private void FillUnmatchedLayers(List<LayerSectionViewModel> sharedParentLayers, List<LayerSectionViewModel> noneSharedParentLayers,
            List<LayerSectionViewModel> sharedLayers, List<LayerSectionViewModel> noneSharedLayers)
        {
            // Reversing and then inserting each layer at index 0 puts the shared layers back in
            // front, in their original order. For example, shared [a, b] and non-shared [x] become
            // [a, b, x]. The shared lists are left reversed.
            sharedParentLayers.Reverse();
            foreach (var layer in sharedParentLayers)
            {
                noneSharedParentLayers.Insert(0, layer);
            }

            sharedLayers.Reverse();
            foreach (var layer in sharedLayers)
            {
                noneSharedLayers.Insert(0, layer);
            }
        }

        /// <summary>
        /// Each layer goes to exactly one list, and relative order is kept in both.
        /// </summary>
        private void FillSharedAndNoneSharedLayers(IList<LayerSectionViewModel> source, IList<LayerSectionViewModel> sharedLayers, IList<LayerSectionViewModel> noneSharedLayers)
        {
            foreach (var layer in source)
            {
                if (layer.IsShared)
                {
                    sharedLayers.Add(layer);
                }
                else
                {
                    noneSharedLayers.Add(layer);
                }
            }
        }

        /// <summary>
        /// Walks the child's and parent's leftover layers in pairs. Child layers outside the
        /// stack's top-to-bottom copper range are marked as outer. Layers are compared by
        /// thickness, gathering several thin layers against one thick one, and material mismatches
        /// are flagged.
        /// </summary>
        private void ValidateOutlineLayers(IList<LayerSectionViewModel> sourceLayers, IList<LayerSectionViewModel> parentLayers, 
            BranchSectionStackViewModel sourceSectionStack, List<LayerSectionViewModel> individualOutlineLayers)
        {
            // Works on copies, so removals do not touch the caller's lists.
            var parent = parentLayers.ToList();
            var source = sourceLayers.ToList();

            // Without a layer stack id or stack info, nothing is validated.
            if (!sourceSectionStack.LayerStackId.HasValue)
                return;

            var layerStackInfo = Document.Stackup.Stacks.GetByKey(sourceSectionStack.LayerStackId.Value)?.LayerStackInfo;
            if (layerStackInfo == null) 
                return;

            // A layer whose master index falls before the top copper or after the bottom copper
            // counts as an outer layer.
            var topElectricLayerIndex = layerStackInfo.GetMasterLayerIndex(layerStackInfo.TopElectricLayer);
            var botElectricLayerIndex = layerStackInfo.GetMasterLayerIndex(layerStackInfo.BotElectricLayer);

            while (parent.Count > 0 && source.Count > 0)
            {
                var sourceLayer = source[0];
                var parentLayer = parent[0];


                // A pair that has an air gap or a layer without a source is dropped together, so a
                // gap on one side uses up a layer on the other side.
                if (sourceLayer.IsAirGap || parentLayer.IsAirGap || sourceLayer.SourceLayer == null || parentLayer.SourceLayer == null)
                {
                    source.Remove(sourceLayer);
                    parent.Remove(parentLayer);

                    continue;
                }

                var index = layerStackInfo.GetMasterLayerIndex(sourceLayer.SourceLayer);
                if (index < topElectricLayerIndex || index > botElectricLayerIndex)
                {
                    sourceLayer.IsOuterLayer = true;
                    // For a critical stack whose anchor layer is set and whose stack is in the
                    // document, every remaining child layer is recorded as an individual outline
                    // layer and validation ends.
                    if (sourceSectionStack.MaterialUsage == MaterialUsage.Critical && sourceSectionStack.LayerId != null && Document.Stackup.Stacks.ContainsKey(sourceSectionStack.LayerStackId.Value))
                    {
                        // present in board. Skip mismatch validation
                        foreach (var lay in source)
                        {
                            lay.IsOuterLayer = true;
                            individualOutlineLayers.Add(lay);
                        }
                        break;
                    }
                    else
                    {
                        // Otherwise the outer dielectrics are checked against the parent's
                        // thickness, all remaining child layers are marked outer, and the current
                        // one is flagged as a non-critical mismatch.
                        CompareOuterDielectrics(parent, source);

                        foreach (var lay in source)
                        {
                            lay.IsOuterLayer = true;
                        }

                        sourceLayer.IsNotCriticalMaterialsMismatch = true;
                    }
                }

                // With equal thickness, the layers are compared one to one unless the parent layer
                // is a recorded outline layer.
                if (parentLayer.SourceLayer.Thickness == sourceLayer.SourceLayer.Thickness)
                {
                    if (!individualOutlineLayers.Contains(parentLayer))
                    {
                        CompareLayers(sourceLayer, parentLayer);
                    }
                }
                else if (parentLayer.SourceLayer.Thickness > sourceLayer.SourceLayer.Thickness)
                {
                    // The parent layer is thicker, so consecutive child layers are gathered until
                    // they cover it. For example, a 0.2 mm parent takes two 0.1 mm child layers,
                    // and each is compared against it. The ref argument moves sourceLayer to the
                    // last layer taken.
                    foreach (var layer in CollectThickness(source, parentLayer, ref sourceLayer))
                    {
                        // skip validation for outline laers
                        if (individualOutlineLayers.Contains(parentLayer))
                            continue;

                        CompareLayers(layer, parentLayer);

                        index = layerStackInfo.GetMasterLayerIndex(layer.SourceLayer);
                        if (index < topElectricLayerIndex || index > botElectricLayerIndex)
                        {
                            layer.IsOuterLayer = true;
                            if (sourceSectionStack.MaterialUsage == MaterialUsage.Critical && sourceSectionStack.LayerId != null && Document.Stackup.Stacks.ContainsKey(sourceSectionStack.LayerStackId.Value))
                            {
                                // individual outline layer, skip material validation
                                layer.IsMaterialsMismatched = false;
                                individualOutlineLayers.Add(layer);
                                continue;
                            }

                            layer.IsNotCriticalMaterialsMismatch = true;
                            continue;
                        }
                    }
                }
                else
                {
                    // The child layer is thicker, so parent layers are gathered until they cover
                    // it, and the child is compared against each parent layer that is not outer.
                    foreach (var layer in CollectThickness(parent, sourceLayer, ref parentLayer))
                    {
                        if (!layer.IsOuterLayer)
                        {
                            CompareLayers(sourceLayer, layer);
                        }
                    }
                }

                // Gathered layers were already removed by CollectThickness, so these removals only
                // drop the current pair.
                source.Remove(sourceLayer);
                parent.Remove(parentLayer);
            }
        }

        /// <summary>
        /// Removes the starting layer, then pulls layers from the front of the collection until
        /// their total thickness reaches that of layerToCompare or the collection is empty. Air
        /// gaps are discarded without being returned. Layers with no source are returned but add no
        /// thickness.
        /// </summary>
        private List<LayerSectionViewModel> CollectThickness(List<LayerSectionViewModel> sourceCollection, LayerSectionViewModel layerToCompare, ref LayerSectionViewModel layer)
        {
            sourceCollection.Remove(layer);
            LengthValue outlineThickness = (LengthValue)layer.SourceLayer.Thickness;
            var outerGap = new List<LayerSectionViewModel>
            {
                layer
            };

            while (layerToCompare.SourceLayer.Thickness > outlineThickness && sourceCollection.Count > 0)
            {
                layer = sourceCollection[0];
                if (layer.IsAirGap)
                {
                    sourceCollection.Remove(layer);
                    continue;
                }

                if (layer.SourceLayer != null)
                    outlineThickness += (LengthValue)layer.SourceLayer.Thickness;
                sourceCollection.Remove(layer);
                outerGap.Add(layer);
            }

            return outerGap;
        }

        private void CompareLayers(LayerSectionViewModel currentLayer, LayerSectionViewModel parentLayer)
        {
            // Both layers are copper: only the child is flagged on a mismatch.
            if (currentLayer.IsElectric && parentLayer.IsElectric)
            {
                CompareElectricalLayers(currentLayer, parentLayer, false);
                return;
            }

            // dialectrik
            if (!currentLayer.IsElectric && !parentLayer.IsElectric)
            {
                // Both layers are dielectric: they are compared by material.
                CompareDielectricLayers(currentLayer, parentLayer);
                return;
            }

            // One copper and one dielectric is always an invalid layer sequence, flagged on the
            // current layer.
            currentLayer.IsMaterialsMismatched = true;
            currentLayer.MaterialMismatchReason = Resources.UIBoard_Validations_InvalidLayerSequance;
        }



        /// <summary>
        /// Flags every child layer when the child's total thickness exceeds the parent's dielectric
        /// thickness above its first copper. It does nothing if the parent has no copper at all.
        /// </summary>
        private void CompareOuterDielectrics(List<LayerSectionViewModel> parentLayersToValidate, List<LayerSectionViewModel> sourceLayerToValidate)
        {
            if (!parentLayersToValidate.Any(x => x.IsElectric))
                return;

            // Sums the thickness values of the parent's dielectrics before its first electric
            // layer; layers without a source are ignored.
            double layerCount = parentLayersToValidate
                .TakeWhile(x => !x.IsElectric)
                .Where(x => x.SourceLayer != null)
                .Sum(x => ((LengthValue)x.SourceLayer.Thickness).Value);

            var total = sourceLayerToValidate
                .Where(x => x.SourceLayer != null)
                .Sum(x => ((LengthValue)x.SourceLayer.Thickness).Value);

            // For example, parent dielectrics of 0.3 against child layers totalling 0.35 flag all
            // the child layers as too thick.
            if (total > layerCount)
            {
                foreach (var layer in sourceLayerToValidate)
                {
                    layer.IsMaterialsMismatched = true;
                    layer.IsNotCriticalMaterialsMismatch = true;
                    layer.MaterialMismatchReason = Resources.UIBoard_Validations_InvalidOuterThicknes;
                }
            }
        }

        /// <summary>
        /// A run that still contains copper (as happens after folding) cannot be matched as
        /// dielectric, so every child layer in it is flagged as an invalid sequence.
        /// </summary>
        private void ValidateDielectricMaterials(IList<LayerSectionViewModel> sourceLayers, IList<LayerSectionViewModel> parentLayers)
        {
            var parentLayersToValidate = parentLayers.ToList();
            var sourceLayerToValidate = sourceLayers.ToList();

            if (sourceLayerToValidate.Any(x => x.IsElectric) || parentLayersToValidate.Any(x => x.IsElectric))
            {
                foreach (var layer in sourceLayerToValidate)
                {
                    layer.IsMaterialsMismatched = true;
                    layer.MaterialMismatchReason = Resources.UIBoard_Validations_InvalidLayerSequance;
                }

                return;
            }

            CompareDielectrics(parentLayersToValidate, sourceLayerToValidate);
        }

        private void CompareDielectrics(List<LayerSectionViewModel> parentLayersToValidate, List<LayerSectionViewModel> sourceLayerToValidate)
        {
            // Compares the runs position by position. Parent air gaps and outer layers still use
            // up a pair but are not compared, and extra layers on the longer side go unchecked.
            while (parentLayersToValidate.Count > 0 && sourceLayerToValidate.Count > 0)
            {
                var parentLayer = parentLayersToValidate[0];
                var sourceLayer = sourceLayerToValidate[0];

                if (!parentLayer.IsAirGap && !parentLayer.IsOuterLayer)
                    CompareDielectricLayers(sourceLayer, parentLayer);
                parentLayersToValidate.Remove(parentLayer);
                sourceLayerToValidate.Remove(sourceLayer);
            }
        }

        /// <summary>
        /// Grows the child run by the row difference. The difference is first spread evenly by
        /// integer division, and the remainder is added one row at a time to the shortest layer.
        /// </summary>
        private void TryFitByParentLayers(int parentRation, int sourceRation, List<LayerSectionViewModel> sourceDielectricGap)
        {
            var delta = parentRation - sourceRation;
            // For example, a parent of 8 rows and a child of 3 rows made of layers (1, 2) give a
            // delta of 5 and a step of 2, producing (3, 4). The leftover row then makes it (4, 4).
            var averageAlter = Convert.ToInt32(delta / sourceDielectricGap.Count);

            foreach (var layer in sourceDielectricGap)
            {
                if (delta <= 0)
                    break;

                layer.SizeRation += averageAlter;
                delta -= averageAlter;
            }

            while (delta > 0)
            {
                var maxRation = sourceDielectricGap.Min(x => x.SizeRation);
                sourceDielectricGap.First(x => x.SizeRation == maxRation).SizeRation += 1;
                delta--;
            }
        }

        /// <summary>
        /// Shrinks the child run toward the parent's height without taking any layer below one row.
        /// Rows still left over are added to the parent's dielectrics, and other laid-out sections
        /// are widened to match.
        /// </summary>
        private void TryFitByChildLayers(int sourceRation, int parentRation, List<LayerSectionViewModel> parentDielectricGap, List<LayerSectionViewModel> sourceDielectricGap, BranchSectionViewModel parentSection, List<BranchSectionViewModel> processedSections)
        {
            var delta = sourceRation - parentRation;
            // The step is divided by the parent run's count but taken from the child layers. A
            // layer is reduced only if it stays above zero.
            var averageAlter = Convert.ToInt32(delta / parentDielectricGap.Count);

            foreach (var layer in sourceDielectricGap)
            {
                if (delta <= 0)
                    break;

                if (layer.SizeRation - averageAlter > 0)
                {
                    layer.SizeRation -= averageAlter;
                    delta -= averageAlter;
                }
            }

            // Then one row at a time comes off the tallest child layer, stopping once every layer
            // is at one row.
            while (delta > 0)
            {
                var maxRation = sourceDielectricGap.Max(x => x.SizeRation);
                if (maxRation == 1)
                    break;

                sourceDielectricGap.First(x => x.SizeRation == maxRation).SizeRation -= 1;
                delta--;
            }

            // parent dielectric gap contain only electric layers
            if (parentDielectricGap.All(x => x.IsElectric))
            {
                return;
            }

            // try to fit remaining size to parent dielectric layers
            while (delta > 0)
            {
                // The check above guarantees at least one dielectric here, so Min has input; each
                // row goes to the shortest one.
                var minRation = parentDielectricGap.Where(x => !x.IsElectric).Min(x => x.SizeRation);
                var minRationLayer = parentDielectricGap.Where(x => !x.IsElectric).First(x => x.SizeRation == minRation);
                minRationLayer.SizeRation += 1;
                delta -= 1;

                // Rows above the grown parent layer in the parent section; the same row position
                // is widened in other sections.
                var offset = parentSection.Layers.TakeWhile(x => x != minRationLayer).Sum(x => x.SizeRation);
                ExpandProcessedSections(offset, 1, parentSection, processedSections);
            }
        }

        private void ProcessElectricalLayers(IList<LayerSectionViewModel> parentLayers, IList<LayerSectionViewModel> sourceLayers, 
            List<LayerSectionViewModel> parentDielectrics, List<LayerSectionViewModel> sourceDielectrics, 
            BranchSectionViewModel parentSection, List<BranchSectionViewModel> processedSections)
        {
            // Removing the matched runs leaves the next electric layers at the front. A folded run
            // takes its leading copper with it, so the following copper is the one paired.
            foreach (var layer in parentDielectrics)
            {
                parentLayers.Remove(layer);
            }

            foreach (var layer in sourceDielectrics)
            {
                sourceLayers.Remove(layer);
            }

            var parentLayer = parentLayers[0];
            var sourceLayer = sourceLayers[0];
            // Row heights are equalised before comparison, so both copper layers occupy the same
            // rows.
            SwapLayerRatio(sourceLayer, parentLayer, parentSection, processedSections);

            // Electric pairs found here flag both the child and the parent on a mismatch.
            CompareElectricalLayers(sourceLayer, parentLayer);
            sourceLayers.Remove(sourceLayer);
            parentLayers.Remove(parentLayer);
        }

        private void CompareElectricalLayers(LayerSectionViewModel layer, LayerSectionViewModel parentLayer, bool markParent = true, bool isCritical = false)
        {
            var sLayer = layer.SourceLayer;
            var pLayer = parentLayer.SourceLayer;

            if (!LayerHelper.IsElectricalLayersEquals(sLayer, pLayer, true, out var mismatchReason))
            {
                layer.IsMaterialsMismatched = true;
                layer.MaterialMismatchReason = mismatchReason;
                layer.IsNotCriticalMaterialsMismatch = !isCritical;

                if (markParent)
                {
                    parentLayer.IsMaterialsMismatched = true;
                    parentLayer.IsNotCriticalMaterialsMismatch = !isCritical;
                    parentLayer.MaterialMismatchReason = mismatchReason;
                }
            }
        }

        private void CompareDielectricLayers(LayerSectionViewModel layer, LayerSectionViewModel parentLayer)
        {
            var sLayer = layer.SourceLayer;
            var pLayer = parentLayer.SourceLayer;

            // Only the child layer is flagged for a dielectric mismatch.
            if (!LayerHelper.IsDielectricLayersEquals(sLayer, pLayer, true, out var mismatchReason))
            {
                layer.IsMaterialsMismatched = true;
                layer.MaterialMismatchReason = mismatchReason;
            }
        }

        private void SwapLayerRatio(LayerSectionViewModel sourceLayer, LayerSectionViewModel parentLayer,
            BranchSectionViewModel parentSection, List<BranchSectionViewModel> processedSections)
        {
            // change the thickness of synthetic copper layer in upper sections
            if (sourceLayer.SizeRation > parentLayer.SizeRation)
            {
                // Rows above the parent layer in its section locate the same position in the other
                // processed sections.
                var offset = parentSection.Layers.TakeWhile(x => x != parentLayer).Sum(x => x.SizeRation);
                var extendBy = sourceLayer.SizeRation - parentLayer.SizeRation;
                // For example, a 2-row parent copper layer at offset 5 next to a 3-row child layer
                // grows to 3, and the other sections are widened by 1 at row 5.
                parentLayer.SizeRation = sourceLayer.SizeRation;

                ExpandProcessedSections(offset, extendBy, parentSection, processedSections);
            }
            else
            {
                // Otherwise the child takes the parent's height.
                sourceLayer.SizeRation = parentLayer.SizeRation;
            }
        }

        /// <summary>
        /// Widens each processed section other than the parent at row position offset, so it stays
        /// level with the grown parent. A covering air gap gets extra air-gap rows inserted in
        /// front of it, and any other layer is made taller. A section shorter than offset is left
        /// unchanged.
        /// </summary>
        private void ExpandProcessedSections(int offset, int difference, BranchSectionViewModel parentSection, List<BranchSectionViewModel> processedSections)
        {
            foreach (var section in processedSections.Where(x => x != parentSection))
            {
                var tempOffset = offset;
                foreach (var layer in section.Layers)
                {
                    // For example, an offset of 5 with layers of 2, 2 and 3 rows goes 3, 1, then
                    // -2, so the third layer covers row 5.
                    tempOffset -= layer.SizeRation;
                    if (tempOffset < 0)
                    {
                        if (layer.IsAirGap)
                        {
                            var index = section.Layers.IndexOf(layer);
                            foreach (var airGap in GetAirGapModels(difference))
                            {
                                section.Layers.Insert(index, airGap);
                            }
                        }
                        else
                        {
                            layer.SizeRation += difference;
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds leading air gaps so that the first anchored stack lines up with its parent layer.
        /// If the stack reaches higher than that parent layer, every processed section is pushed
        /// down instead.
        /// </summary>
        private void FillSectionLayerStructure(BranchSectionViewModel section, List<BranchSectionViewModel> processedSections)
        {
            var parentSection = BranchSections.FirstOrDefault(x => x.Id == section.ParentSectionId);

            if (section.IsBlank || parentSection == null)
                return;

            var parentStackIndex = section.Stacks
                .Where(s => s.ParentLayerId.HasValue)
                .ToDictionary(s => s.ParentLayerId.Value, stack => stack);

            var offset = 0;
            foreach (var parentLayer in parentSection.Layers)
            {
                // Unlike the matching step, air gaps above the first anchor count toward the
                // offset.
                if (parentLayer.IsAirGap || parentLayer.LayerId == null)
                {
                    offset += parentLayer.SizeRation;
                    continue;
                }

                var parentLayerId = parentLayer.LayerId.Value;

                if (parentStackIndex.ContainsKey(parentLayerId))
                {
                    var stack = parentStackIndex[parentLayerId];

                    var currentOffset = stack.Layers.TakeWhile(x => x.LayerId != stack.LayerId).Sum(x => x.SizeRation);
                    // For example, 4 parent rows above the anchor and 1 stack row above its own
                    // anchor give a delta of 3, so 3 air-gap rows are prepended here.
                    var delta = offset - currentOffset;

                    if (delta < 0)
                    {
                        // A negative delta means the stack reaches above the parent. Each
                        // processed section, the parent among them, gets |delta| air-gap rows at
                        // the top.
                        foreach (var section0 in processedSections)
                        {
                            foreach (var layer in GetAirGapModels(Math.Abs(delta)))
                            {
                                section0.Layers.Insert(0, layer);
                            }
                        }

                        break;
                    }

                    foreach (var layer in GetAirGapModels(delta))
                    {
                        section.Layers.Insert(0, layer);
                    }

                    // Only the first anchored parent layer is used; later stacks are placed by
                    // MatchLayersWithParentSection.
                    break;
                }

                offset += parentLayer.SizeRation;
            }
        }

        /// <summary>
        /// Creates count new layer view models owned by this branch, which callers use as air-gap
        /// rows. A count of zero or less gives an empty list.
        /// </summary>
        private List<LayerSectionViewModel> GetAirGapModels(int count)
        {
            var result = new List<LayerSectionViewModel>();
            for (int i = 0; i < count; i++)
            {
                result.Add(new LayerSectionViewModel(this));
            }

            return result;
        }

        /// <summary>
        /// Raises change notifications for Name and Description without changing them or writing to
        /// the document.
        /// </summary>
        public void UpdateProperties()
        {
            NotifyPropertyChanged(() => Name);
            NotifyPropertyChanged(() => Description);
        }
    }
}
