/*
 * View model for one section of a board branch. On refresh it first confirms that the branch and
 * section still exist in the document. It then walks the section's stacks to build comma-separated
 * summaries: stack or template names, counts of enabled electric layers, sums of enabled layer
 * thickness, and distinct surface finish materials. It also builds a via span string and
 * synchronizes the child stack view models. Layers holds row view models whose SizeRation values
 * drive LayerRowsCount and the row index map built by FillLayerIndexes. Renaming the section
 * writes the new name back through the document's board editor.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Text;

using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Globalization;
using Melnotro.Infrastructure.Helpers;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Annotations;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Implementation.Validation;
using Melnotro.LayerStackManager.UI.Data.Undo;
using Melnotro.LayerStackManager.UI.Properties;
using Melnotro.LayerStackManager.UI.Utils;
#endregion


namespace Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels
{
    public class BranchSectionViewModel : DocumentViewChildViewModelBase, IBranchSectionData
    {
        #region Constants

        /// <summary>
        /// Separates the per-stack values in each summary. For example, two stacks with 4 and 6
        /// electric layers give "4, 6".
        /// </summary>
        private const string DataSeparator = ", ";

        #endregion


        #region Constructor

        public BranchSectionViewModel(BoardBranchViewModel parentViewModel, IBranchSection section) : base(parentViewModel)
        {
            this.SourceBranchSection = section;
            this.branchViewModel = parentViewModel;

            this.Layers = new();
            // The subscription keeps LayerRowsCount in step with the contents of Layers.
            this.Layers.CollectionChanged += this.OnLayerCollectionChanged;
        }

        private void OnLayerCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The row count is the sum of the layers' SizeRation, so ratios 1, 2, 1 give 4 rows
            // and an empty collection gives 0. Only add, remove or replace events recount. A later
            // change to SizeRation on a layer already in the collection does not, and this private
            // setter raises no notification.
            this.LayerRowsCount = this.Layers.Count > 0 ? this.Layers.Sum(x => x.SizeRation) : 0;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Maps a row index to the layer that occupies it. Only FillLayerIndexes fills it.
        /// </summary>
        private readonly Dictionary<int, LayerSectionViewModel> layerIndexes = new Dictionary<int, LayerSectionViewModel>();

        public ObservableCollection<BranchSectionStackViewModel> Stacks { get; } = new();

        public override string ViewId => GetViewId(this.SourceBranchSection.BranchSectionId);

        /// <summary>
        /// A null id gives "BranchSection.(Null)". Otherwise the id's ToString text follows the
        /// "BranchSection." prefix.
        /// </summary>
        public static string GetViewId(BranchSectionId? branchSectionId) => $"{CViewId}.{(!branchSectionId.HasValue ? "(Null)" : (object)branchSectionId)}";

        public const string CViewId = "BranchSection";

        public IBranchSection SourceBranchSection { get; private set; }

        public BranchSectionId BranchSectionId => SourceBranchSection.BranchSectionId;

        /// <summary>
        /// Local branch section id 
        /// </summary>
        public Guid Id => SourceBranchSection.Id;

        public int LayerRowsCount { get; private set; }

        private Guid? parentSectionId;
        public Guid? ParentSectionId
        {
            get { return this.parentSectionId; }
            set { this.SetAndNotify(ref parentSectionId, value); }
        }

        #endregion


        #region DocumentViewChildViewModelBase

        protected override void UpdateFromSourceCore(bool initializing)
        {
            base.UpdateFromSourceCore(initializing);

            if (this.SourceBranchSection == null)
                return;


            this.UpdateBranchSectionPropertiesFromSource();
        }

        private void UpdateBranchSectionPropertiesFromSource()
        {
            // The refresh stops when the branch or the section has been removed from the stackup.
            if (!this.IsValidSourceObject())
                return;

            var branch = Document.Stackup.Branches.GetByKey(this.SourceBranchSection.BranchSectionId.BranchId);
            if (branch is null)
                return;


            var branchSection = branch.BranchSections.GetByKey(this.SourceBranchSection.BranchSectionId.Id);
            // A section whose Stacks is null is synchronized against an empty list rather than
            // null.
            var brancheSectionStacksData = branchSection.Stacks ?? (IReadOnlyList<IBranchSectionStack>)new List<IBranchSectionStack>();

            var materials = new List<string>();
            var tempNames = new List<string>();
            var layersCount = new List<string>();
            var thickness = new List<string>();
            var layerStacks = new List<ILayerStack>();

            // The summaries come from SourceBranchSection.Stacks, while the child view models are
            // synchronized from the branch section looked up in the document.
            for (int i = 0; i < this.SourceBranchSection.Stacks.Count; i++)
            {
                var bss = this.SourceBranchSection.Stacks[i];

                // A stack without a layer stack id, or whose id is missing from the document, adds
                // nothing to any summary.
                if (bss.LayerStackId is null)
                    continue;

                var stack = this.Document.Stackup.Stacks.Dictionary.GetOrDefault(bss.LayerStackId.Value);
                if (stack is null)
                    continue;

                // A templated stack is listed by its template's name. If the template lookup
                // fails, no name is added at all, so StackNames can hold fewer entries than
                // LayerCount.
                if (stack.TemplateId != null)
                {
                    var template = Document.Stackup.StackTemplates.Dictionary.GetOrDefault(stack.TemplateId.Value);
                    if (template is not null)
                    {
                        tempNames.Add(template.Name);
                    }
                }
                else
                    tempNames.Add(stack.Name);

                // Only enabled electric layers are counted, and only enabled layers add to the
                // thickness sum.
                layersCount.Add(stack.LayerStackInfo.ElectricLayers.Count(x => x.IsEnabled).ToString());
                thickness.Add(stack.Layers.Where(x => x.IsEnabled).Sum(x => x.Thickness).ToString());

                layerStacks.Add(stack);

                // Top and bottom finish materials are both collected. Duplicates are removed only
                // when the list is joined.
                if (stack.LayerStackInfo.TopSurfaceFinishLayer != null)
                    materials.Add(GetLayerMaterial(stack.LayerStackInfo.TopSurfaceFinishLayer));

                if (stack.LayerStackInfo.BotSurfaceFinishLayer != null)
                    materials.Add(GetLayerMaterial(stack.LayerStackInfo.BotSurfaceFinishLayer));
            }

            var viaStructure = GetViaStructureString(layerStacks);
            // Distinct removes repeats, so material "A" on four finish layers yields a single "A".
            // Empty strings returned by GetLayerMaterial still count as entries.
            var surfaceFinish = string.Join(DataSeparator, materials.Distinct());

            using (NewUpdateFromSourceScope())
            {
                this.Name = this.SourceBranchSection.Name;
                // A section with no stacks is blank, and a section with more than one stack is
                // complex.
                this.IsBlank = this.SourceBranchSection.Stacks.Count == 0;
                this.IsComplex = this.SourceBranchSection.Stacks.Count > 1;
                this.ParentSectionId = this.SourceBranchSection.ParentSectionId;

                this.ViaStructure = viaStructure;
                // When no finish material is found, a localized "not defined" text is shown
                // instead.
                this.SurfaceFinish = string.IsNullOrEmpty(surfaceFinish) ? Properties.Resources.UIBoard_NotDefined : surfaceFinish;
                this.StackNames = string.Join(DataSeparator, tempNames);
                this.LayerCount = string.Join(DataSeparator, layersCount);
                this.TotalThickness = string.Join(DataSeparator, thickness);

                // Existing child view models are matched to source stacks by BranchSectionStackId.
                // A source stack with no match gets a new BranchSectionStackViewModel that has
                // this section as its parent.
                this.Stacks.SynchronizeVMWith(brancheSectionStacksData,
                                              (src, dst) => src.BranchSectionStackId == dst.BranchSectionStackId,
                                              src => new BranchSectionStackViewModel(this, src));
            }
        }

        private string GetViaStructureString(IList<ILayerStack> stacks)
        {
            StringBuilder viaStringBuilder = new StringBuilder();

            // Collects spans from all stacks, keyed by via type. Each type maps to (start layer
            // number, stop layer number) pairs.
            Dictionary<ViaSpanType, List<Tuple<int, int>>> spanDictionary = new Dictionary<ViaSpanType, List<Tuple<int, int>>>();
            foreach (var stack in stacks)
            {
                foreach (var typeGroup in stack.ViaSpans.GroupBy(x => x.Type, x => x))
                {
                    // The type key is added even when none of its spans qualifies, so a type label
                    // can appear in the output with no ranges after it.
                    if (!spanDictionary.ContainsKey(typeGroup.Key))
                        spanDictionary.Add(typeGroup.Key, new List<Tuple<int, int>>());

                    foreach (IViaSpan span in typeGroup)
                    {
                        // A span is dropped when either end id is null, is missing from the
                        // stack's layers, or belongs to an unnumbered layer.
                        if (span.StartLayerId != null && span.StopLayerId != null)
                        {
                            if (stack.Layers.TryGetByKey(span.StartLayerId.Value, out ILayer startLayer))
                            {
                                if (stack.Layers.TryGetByKey(span.StopLayerId.Value, out ILayer endLayer))
                                {
                                    if (startLayer.LayerNumber != null && endLayer.LayerNumber != null)
                                    {
                                        spanDictionary[typeGroup.Key].Add(new Tuple<int, int>(startLayer.LayerNumber.Value, endLayer.LayerNumber.Value));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (var spanTypeGroup in spanDictionary)
            {
                // Duplicate pairs are removed, then the pairs are ordered and grouped by start
                // layer. For example, pairs (1,2), (1,4) and (3,4) give the type's display name
                // followed by "1:2,4 3:4 ", and each group ends with a space.
                var layerNumberGrouped = spanTypeGroup.Value.Distinct().OrderBy(x => x.Item1).GroupBy(x => x.Item1);
                viaStringBuilder.Append($"{EnumHelper<ViaSpanType>.GetDisplayValue(spanTypeGroup.Key)} ");
                foreach (IGrouping<int, Tuple<int, int>> layerNumberGroup in layerNumberGrouped)
                {
                    StringBuilder spanBuilder = new StringBuilder($"{layerNumberGroup.Key}:");
                    foreach (Tuple<int, int> span in layerNumberGroup)
                    {
                        spanBuilder.Append($"{span.Item2},");
                    }
                    viaStringBuilder.Append(spanBuilder.ToString().TrimEnd(','));
                    viaStringBuilder.Append(" ");
                }
            }
            return viaStringBuilder.ToString();
        }

        private string GetLayerMaterial(ILayer layer)
        {
            var materialProp = LayerHelper.GetLayerMaterialProperty(layer.Type);
            // The material property is chosen by layer type. A missing property or value gives an
            // empty string. An EntityReference yields its Name, and any other value yields its
            // ToString.
            var materialObj = materialProp != null ? layer.Properties.GetOrDefault(materialProp.PropertyName) : null;
            if (materialObj == null)
                return String.Empty;

            if (materialObj is EntityReference rk)
                return rk.Name;

            return materialObj.ToString();
        }

        /// <summary>
        /// Verifies the underlying model instance is still valid and up-to-date
        /// </summary>
        private bool IsValidSourceObject()
        {
            // Both the branch and the section inside it must still exist under their ids.
            if (!this.Document.Stackup.Branches.ContainsKey(BranchSectionId.BranchId))
                return false;

            return this.Document.Stackup.Branches.GetByKey(BranchSectionId.BranchId).BranchSections.ContainsKey(BranchSectionId.Id);
        }

        #endregion


        #region IBranchSectionData

        /// <inheritdoc />
        IReadOnlyHashedList<Guid, IBranchSectionStackData> IBranchSectionData.Stacks => null;

        #endregion


        #region Board UI Properties

        private string name;
        public string Name
        {
            get => this.name;
            // UpdateSourceSectionName is passed to SetAndNotify as a callback, so a new name is
            // pushed to the document editor.
            set => this.SetAndNotify(ref name, value, nameof(Name), this.UpdateSourceSectionName);
        }

        private string stackNames;
        public string StackNames
        {
            get => this.stackNames;
            set => this.SetAndNotify(ref this.stackNames, value);
        }

        private string totalThickness;
        public string TotalThickness
        {
            get => this.totalThickness;
            set => this.SetAndNotify(ref this.totalThickness, value);
        }

        private bool isBlank;
        public bool IsBlank
        {
            get => this.isBlank;
            set => this.SetAndNotify(ref this.isBlank, value);
        }

        private bool isComplex;
        public bool IsComplex
        {
            get => this.isComplex;
            set => this.SetAndNotify(ref this.isComplex, value);
        }

        private string viaStructure;
        public string ViaStructure
        {
            get => this.viaStructure;
            set => this.SetAndNotify(ref this.viaStructure, value);
        }

        private string surfaceFinish;
        public string SurfaceFinish
        {
            get => this.surfaceFinish;
            set => this.SetAndNotify(ref this.surfaceFinish, value);
        }

        private string layerCount;
        public string LayerCount
        {
            get => this.layerCount;
            set => this.SetAndNotify(ref this.layerCount, value);
        }

        /// <summary>
        /// True if any row is overlapped. It is computed on every read and raises no change
        /// notification.
        /// </summary>
        public bool IsOverlapped => Layers.Any(x => x.IsOverlapped);
        
        #endregion


        #region BranchEditorModel

        /// <summary>
        /// True when another section of the same branch names this section as its parent.
        /// </summary>
        public bool IsRootForSection => this.branchViewModel.BranchSections.Any(x => x.ParentSectionId == this.Id);

        public bool HasIntrusion
        {
            get
            {
                if (this.Stacks.Any(x => x.HasIntrusion))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Overlapped stacks count as stack errors, as well as stacks that have validation errors.
        /// </summary>
        public bool HasStackErrors
        {
            get
            {
                if (this.Stacks.Any(x => x.HasErrors))
                    return true;

                if (this.Stacks.Any(x => x.IsOverlapped))
                    return true;

                return false;
            }
        }

        public bool HasLayerErrors
        {
            get
            {
                return this.Layers.Any(x => x.HasErrors);
            }
        }

        public bool HasMaterialsMismatchedLayers
        {
            get
            {
                return this.Layers.Any(x => x.IsMaterialsMismatched);
            }
        }

        public ObservableCollection<LayerSectionViewModel> Layers { get; }

        #endregion


        #region Actions

        public LayerSectionViewModel[] GetParentSectionLayers()
        {
            // A section without a parent, or whose parent is not found among the branch's
            // sections, gets an empty array.
            if (this.ParentSectionId == null)
                return [];

            return this.branchViewModel.BranchSections
                                       .FirstOrDefault(x => x.Id == this.ParentSectionId)?
                                       .Layers
                                       ?.ToArray()
                   ?? [];
        }

        /// <summary>
        /// Updates the underlying source model
        /// </summary>
        private void UpdateSourceSectionName()
        {
            // The action description includes the new name. The editor call is null-conditional,
            // so nothing is written when there is no document editor or board editor.
            UpdateSource(String.Format(Properties.Resources.UIAction_ChangeBranchSectionProperties, Name),
                         () => Document.DocumentEditor?.BoardEditor?.UpdateBranchSectionName(this.BranchSectionId, this.Name));
        }


        #endregion

        /// <summary>
        /// Each layer takes SizeRation consecutive indexes. For example, layer A with ratio 1 and
        /// layer B with ratio 2 give 0→A, 1→B, 2→B. The map is never cleared here, so a second call
        /// repeats keys in Dictionary.Add and throws ArgumentException.
        /// </summary>
        public void FillLayerIndexes()
        {
            int idx = 0;
            foreach (var layer in this.Layers)
            {                
                layerIndexes.Add(idx, layer);
                idx++;
                // A layer with a ratio of 0 or less still takes the one index added above.
                if (layer.SizeRation > 1)
                {
                    for (int i = 1; i < layer.SizeRation; i++)
                    {
                        layerIndexes.Add(idx, layer);
                        idx++;
                    }
                }
            }
        }

        /// <summary>
        /// An index outside the filled range, or any index before FillLayerIndexes has run, gives
        /// null.
        /// </summary>
        public LayerSectionViewModel? GetLayerByIndex(int index)
        {
            if(layerIndexes.ContainsKey(index))
                return layerIndexes[index];
            return null;
        }

        /// <summary>
        /// The owning branch view model, used to look up sibling sections for parent and root
        /// checks.
        /// </summary>
        private readonly BoardBranchViewModel branchViewModel;
    }
}
