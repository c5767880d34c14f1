/*
 * Builds a cached view of one layer stack in a stackup and checks it for layout errors. The
 * constructor picks the stack by id, or the stackup's default stack, and then CollectInfo splits
 * its layers into lists and single layers. The master view keeps every layer, disabled ones
 * included, and drives indices, mirroring, spans and distances. The enabled-only view drives the
 * outer, main, electric, isolation and surface roles. Symmetry and ordering errors are computed
 * from these cached lists on first request and kept from then on; managed stacks get none.
 */
namespace Melnotro.LayerStackManager.Implementation.DocumentServices
{
    using Melnotro.ExtensibleLibraries;
    using Melnotro.Framework;
    using Melnotro.Infrastructure.Extensions;
    using Melnotro.LayerStackManager.Implementation.DataModel;
    using Melnotro.LayerStackManager.Implementation.Editors;
    using Melnotro.LayerStackManager.LayerSchema;
    using Melnotro.Standard;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Layer stack info class.
    /// Contains the layers of one stack of the stackup.
    /// </summary>
    public class LayerStackInfo : ILayerStackInfo
    {
        /// <summary>
        /// Filled at most once, on the first read of IsValidLayerOrdering or
        /// GetLayerOrderingErrors. A later call to CollectInfo rebuilds the lists but does not
        /// refresh this cached result.
        /// </summary>
        private readonly Lazy<IEnumerable<ILayerOrderingError>> layerOrderingErrors;
        /// <summary>
        /// Filled at most once, on the first read of IsValidLayerSymmetry or
        /// GetLayerSymmetryErrors. Like the ordering errors, it is not recomputed when CollectInfo
        /// runs again.
        /// </summary>
        private readonly Lazy<IEnumerable<ILayerSymmetryError>> layerSymmetryErrors;

        #region Constructors
        /// <summary>
        /// A null stackId uses stackup.DefaultStack. An id that is not among the stackup's stacks
        /// throws ArgumentException, and so does a null default stack. CollectInfo runs before
        /// LayerSchema is assigned, so an override of CollectInfo sees LayerSchema as null.
        /// </summary>
        public LayerStackInfo(ITypeMetadataProvider layerSchema, IStackup stackup, Guid? stackId)
        {
            this.Stackup = stackup;
            // GetOrDefault with a null fallback turns an unknown id into null, which the check
            // below then reports.
            this.Stack = stackId != null ? stackup.Stacks.Dictionary.GetOrDefault(stackId.Value, null) : stackup.DefaultStack;
            if (this.Stack is null)
            {
                throw new ArgumentException($"Layer stack not found: {stackId}", nameof(stackId));
            }

            this.CollectInfo();

            this.LayerSchema = layerSchema;
            // The lambdas capture this, so the errors are built from whatever lists CollectInfo
            // produced before the first access.
            this.layerSymmetryErrors = new Lazy<IEnumerable<ILayerSymmetryError>>(() => this.CollectLayerSymmetryErrors());
            this.layerOrderingErrors = new Lazy<IEnumerable<ILayerOrderingError>>(() => this.CollectLayerOrderingErrors());
        }
        #endregion

        /// <inheritdoc/>
        public ILayerStack GetDefaultStack()
        {
            // Returns the first entry of Stackup.Stacks, or null when the stackup has none. It
            // does not read Stackup.DefaultStack, which the constructor uses.
            return this.Stackup.Stacks.FirstOrDefault();
        }

        /// <inheritdoc/>
        public virtual void CollectInfo()
        {
            // The master lists come from Stack.Layers without filtering, so disabled layers keep
            // their positions. Every master index, mirror, span and distance in this class is
            // based on these positions.
            this.MasterLayers = this.Stack.Layers.ToList();

            // The first and last layers in the main layout group mark the main region. Both are
            // null when the stack has no main layer.
            var topMainMasterLayer = this.MasterLayers.Where(l => l.IsLayoutMain()).FirstOrDefault();
            var botMainMasterLayer = this.MasterLayers.Where(l => l.IsLayoutMain()).LastOrDefault();

            // Takes everything above the first main layer. With no main layer, topMainMasterLayer
            // is null and TakeWhile keeps the whole list.
            this.TopOuterMasterLayers = this.MasterLayers.TakeWhile(l => l != topMainMasterLayer).ToList();
            // Takes everything after the last main layer; Skip(1) drops that main layer itself.
            // The result is empty when there is no main layer.
            this.BotOuterMasterLayers = botMainMasterLayer != null ? this.MasterLayers
                .SkipWhile(l => l != botMainMasterLayer)
                .Skip(1)
                .ToList()
                : new List<ILayer>();

            // Starts at the first main layer and stops as soon as it reaches botMainMasterLayer.
            // With no main layer, SkipWhile consumes the whole list and the result is empty.
            this.MainMasterLayers = this.MasterLayers
                .SkipWhile(l => l != topMainMasterLayer)
                .TakeWhile(l => l != botMainMasterLayer)
                .ToList();

            this.ElectricMasterLayers = this.MasterLayers
                .Where(l => l.IsElectric())
                .ToList();

            this.TopElectricMasterLayer = this.ElectricMasterLayers.FirstOrDefault();
            // With a single electric master layer, that layer is the top one and
            // BotElectricMasterLayer stays null. BotElectricLayer below is set from LastOrDefault
            // alone.
            this.BotElectricMasterLayer = this.ElectricMasterLayers.Count > 1
                ? this.ElectricMasterLayers.LastOrDefault()
                : null;

            // FirstIndexWhere returns a negative value when nothing matches. Replacing it with
            // null lets the lifted int? arithmetic below carry "no main layer" through.
            this.FirstMasterMainLayerIndex = this.MasterLayers.FirstIndexWhere(l => l.IsLayoutMain());

            if (this.FirstMasterMainLayerIndex < 0)
            {
                this.FirstMasterMainLayerIndex = null;
            }

            // Both indices use the same predicate, so they are either both set or both null.
            this.LastMasterMainLayerIndex = this.MasterLayers.LastIndexWhere(l => l.IsLayoutMain());

            if (this.LastMasterMainLayerIndex < 0)
            {
                this.LastMasterMainLayerIndex = null;
            }

            // This lifted arithmetic is null when there is no main layer. Otherwise it is the
            // number of layers from the first to the last main layer, both included.
            int? masterMainLayersCount = this.LastMasterMainLayerIndex - this.FirstMasterMainLayerIndex + 1;

            if (masterMainLayersCount is int)
            {
                // This is the midpoint of the main region. Example: main layers at 1..6 give a
                // count of 6 and MasterStackMidIndexDbl = 1 + 5 / 2.0 = 3.5. That makes
                // MasterStackMidIndex 3, with no mid layer because the count is even. Main layers
                // at 1..5 give 3.0 and index 3, and MasterLayers[3] becomes the mid layer if the
                // stack is symmetric.
                this.MasterStackMidIndexDbl = this.FirstMasterMainLayerIndex.Value + (((int)masterMainLayersCount) - 1) / 2.0;
                this.MasterStackMidIndex = (int)Math.Floor(this.MasterStackMidIndexDbl);
                this.MasterStackMidLayer = this.Stack.IsSymmetric && masterMainLayersCount % 2 != 0
                    ? this.MasterLayers[this.MasterStackMidIndex]
                    : null;
            }
            else
            {
                // Without a main region the midpoint is taken over the whole list, so 7 layers
                // give 3.0. An empty list gives -0.5 and index -1; the count 0 is even, so the
                // indexer is never reached.
                this.MasterStackMidIndexDbl = (this.MasterLayers.Count - 1) / 2.0;
                this.MasterStackMidIndex = (int)Math.Floor(this.MasterStackMidIndexDbl);
                this.MasterStackMidLayer = this.Stack.IsSymmetric && this.MasterLayers.Count % 2 != 0
                    ? this.MasterLayers[this.MasterStackMidIndex]
                    : null;
            }

            // The lists from here on drop layers with IsEnabled false. Their indices therefore
            // differ from master indices whenever a disabled layer sits before them.
            this.AllLayers = this.Stack.Layers.ToList();
            this.Layers = this.AllLayers
                .Where(l => l.IsEnabled)
                .ToList();

            // This repeats the outer and main split of the master view, but only over enabled
            // layers.
            var topMainLayer = this.Layers.Where(l => l.IsLayoutMain()).FirstOrDefault();
            var botMainLayer = this.Layers.Where(l => l.IsLayoutMain()).LastOrDefault();

            this.TopOuterLayers = this.Layers.TakeWhile(l => l != topMainLayer).ToList();
            this.BotOuterLayers = botMainLayer != null ? this.Layers
                .SkipWhile(l => l != botMainLayer)
                .Skip(1)
                .ToList()
                : new List<ILayer>();

            // MainLayers stops just before this layer, so it runs from the first to the last
            // enabled main layer, both included. When BotOuterLayers is empty this is null, and
            // TakeWhile runs to the end of the list.
            var firstBotOuterLayer = this.BotOuterLayers.FirstOrDefault();

            this.MainLayers = this.Layers
                .SkipWhile(l => l != topMainLayer)
                .TakeWhile(l => l != firstBotOuterLayer)
                .ToList();

            this.ElectricLayers = this.Layers
                .Where(l => l.IsElectric())
                .ToList();

            // This is the same list instance as ElectricLayers, with no extra filtering.
            this.ElectricLayersInfo = this.ElectricLayers;

            // Drops the first and last electric layers. Five electric layers keep positions 1..3.
            // With two or fewer, Take gets zero or a negative count and returns nothing.
            this.InnerElectricLayers = this.ElectricLayers
                .Skip(1)
                .Take(this.ElectricLayers.Count - 2)
                .ToList();

            this.IsolationLayers = this.Layers
                .Where(l => l.IsIsolation())
                .ToList();

            // This is the same list instance as IsolationLayers.
            this.IsolationLayersInfo = this.IsolationLayers;

            this.CoreLayers = this.Layers
                .Where(l => l.IsIsolationCore())
                .ToList();

            // Index 0 is the topmost layer. The top-side single layers therefore take the last
            // match in TopOuterLayers, the one nearest the main region. Surface and surface-finish
            // lookups leave out overlay and solder-mask layers so that those roles stay separate.
            this.TopSurfaceLayer = this.TopOuterLayers
                .Where(l => l.IsLayoutOuter() && !l.IsOverlay() && !l.IsSolderMask())
                .LastOrDefault();
            this.TopSurfaceFinishLayer = this.TopOuterLayers
                .Where(l => l.IsSurfaceFinish() && !l.IsOverlay() && !l.IsSolderMask())
                .LastOrDefault();
            this.TopOverlayLayer = this.TopOuterLayers
                .Where(l => l.IsOverlay())
                .LastOrDefault();
            this.TopSolderMaskLayer = this.TopOuterLayers
                .Where(l => l.IsSolderMask())
                .LastOrDefault();
            this.FirstMainLayer = this.MainLayers.FirstOrDefault();
            this.TopElectricLayer = this.ElectricLayers.FirstOrDefault();
            this.FirstInnerElectricLayer = this.InnerElectricLayers.FirstOrDefault();
            this.LastInnerElectricLayer = this.InnerElectricLayers.LastOrDefault();
            // With exactly one electric layer this equals TopElectricLayer.
            // CheckSurfaceFinishLayers relies on that equality.
            this.BotElectricLayer = this.ElectricLayers.LastOrDefault();
            this.LastMainLayer = this.MainLayers.LastOrDefault();
            // The bottom-side single layers use FirstOrDefault, which again picks the match
            // nearest the main region.
            this.BotSolderMaskLayer = this.BotOuterLayers
                .Where(l => l.IsSolderMask())
                .FirstOrDefault();
            this.BotOverlayLayer = this.BotOuterLayers
                .Where(l => l.IsOverlay())
                .FirstOrDefault();
            this.BotSurfaceLayer = this.BotOuterLayers
                .Where(l => l.IsLayoutOuter() && !l.IsOverlay() && !l.IsSolderMask())
                .FirstOrDefault();
            this.BotSurfaceFinishLayer = this.BotOuterLayers
                .Where(l => l.IsSurfaceFinish() && !l.IsOverlay() && !l.IsSolderMask())
                .FirstOrDefault();
        }

        #region Properties, Fields
        /// <inheritdoc/>
        public IReadOnlyList<ILayer> MasterLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> MainMasterLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> ElectricMasterLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> TopOuterMasterLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> BotOuterMasterLayers { get; protected set; }

        /// <inheritdoc/>
        public ILayer TopElectricMasterLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer BotElectricMasterLayer { get; protected set; }

        /// <inheritdoc/>
        public int MasterStackMidIndex { get; protected set; }

        /// <inheritdoc/>
        public double MasterStackMidIndexDbl { get; protected set; }

        /// <inheritdoc/>
        public ILayer MasterStackMidLayer { get; protected set; }

        /// <summary>
        /// This is the position of the first main layer in MasterLayers, or null when there is
        /// none. GetSymmetricMasterLayerIndex mirrors around it and LastMasterMainLayerIndex.
        /// </summary>
        protected int? FirstMasterMainLayerIndex { get; set; }

        protected int? LastMasterMainLayerIndex { get; set; }

        /// <summary>
        /// Returns false here. An override that returns true makes CheckOuterLayers skip the test
        /// of the isolation layer next to each solder mask.
        /// </summary>
        public virtual bool IsPrintedType
        {
            get => false;
        }
        #endregion

        #region Methods

        /// <inheritdoc/>
        public int? GetMasterLayerIndex(ILayer layer)
        {
            return this.GetMasterLayerIndex(layer?.Id);
        }

        /// <inheritdoc/>
        public int? GetMasterLayerIndex(Guid? layerId)
        {
            // Gives the position in MasterLayers, counting disabled layers, or null when no layer
            // has this id.
            int index = this.MasterLayers.FirstIndexWhere(l => l.Id == layerId);
            return index >= 0 ? index : null;
        }

        /// <inheritdoc/>
        public int? GetSymmetricMasterLayerIndex(int? masterLayerIndex)
        {
            // Mirrors the index around the main region, so outer layers mirror too. Example: with
            // main layers at 1..6, index 2 maps to 6 - (2 - 1) = 5 and index 0 maps to 7. Without
            // a main region it mirrors around the whole list, so with 9 layers index 2 maps to 6.
            // A null input gives null, and the result can fall outside the list.
            var symmetricIndex =
                this.FirstMasterMainLayerIndex != null
                    ? this.LastMasterMainLayerIndex - (masterLayerIndex - this.FirstMasterMainLayerIndex)
                    : (this.MasterLayers.Count - 1) - masterLayerIndex;

            return symmetricIndex;
        }

        /// <inheritdoc/>
        public int? GetSymmetricMasterLayerIndex(Guid? layerId)
        {
            return this.GetSymmetricMasterLayerIndex(this.GetMasterLayerIndex(layerId));
        }

        /// <inheritdoc/>
        public ILayer GetSymmetricMasterLayer(int? masterLayerIndex)
        {
            // The bounds check turns a mirror outside the list into null instead of an index
            // error.
            return this.GetSymmetricMasterLayerIndex(masterLayerIndex) is int symmetricIndex &&
                symmetricIndex >= 0 && symmetricIndex < this.MasterLayers.Count ?
                    this.MasterLayers[symmetricIndex] : null;
        }

        /// <inheritdoc/>
        public ILayer GetSymmetricMasterLayer(Guid? layerId)
        {
            return this.GetSymmetricMasterLayerIndex(layerId) is int symmetricIndex &&
                symmetricIndex >= 0 && symmetricIndex < this.MasterLayers.Count ?
                    this.MasterLayers[symmetricIndex] : null;
        }

        /// <inheritdoc/>
        public ILayerSpanData GetSymmetricMasterLayerSpan(ILayerSpanData layerSpan)
        {
            // Each end is mirrored on its own. An end whose id is not found, or whose mirror falls
            // outside the list, becomes a null id.
            return new LayerSpanData(
                this.GetSymmetricMasterLayer(layerSpan.StartLayerId)?.Id,
                this.GetSymmetricMasterLayer(layerSpan.StopLayerId)?.Id);
        }

        /// <inheritdoc/>
        public IEnumerable<ILayer> GetSpanningMasterLayers(ILayerSpanData layerSpan)
        {
            return this.GetSpanningMasterLayers(layerSpan.StartLayerId, layerSpan.StopLayerId);
        }

        /// <inheritdoc/>
        public IEnumerable<ILayer> GetSpanningMasterLayers(Guid? startLayerId, Guid? stopLayerId)
        {
            // Both ends are included, and the order runs from start to stop. Example: start at
            // index 5 and stop at index 2 give layers 2..5 reversed, so 5, 4, 3, 2. Nothing is
            // returned when either id is missing or both ids name the same layer. The result is a
            // deferred query over MasterLayers.
            if (this.GetMasterLayerIndex(startLayerId) is int startIndex &&
                this.GetMasterLayerIndex(stopLayerId) is int stopIndex &&
                startIndex != stopIndex)
            {
                var min = Math.Min(startIndex, stopIndex);
                var max = Math.Max(startIndex, stopIndex);
                var layers = this.MasterLayers.Skip(min).Take(max - min + 1);

                if (startIndex > stopIndex)
                {
                    layers = layers.Reverse();
                }

                return layers;
            }

            return Enumerable.Empty<ILayer>();
        }

        /// <inheritdoc/>
        public IEnumerable<ILayer> GetMasterLayersBetween(ILayerSpanData layerSpan)
        {
            return this.GetMasterLayersBetween(layerSpan.StartLayerId, layerSpan.StopLayerId);
        }

        /// <inheritdoc/>
        public IEnumerable<ILayer> GetMasterLayersBetween(Guid? startLayerId, Guid? stopLayerId)
        {
            var layers = this.GetSpanningMasterLayers(startLayerId, stopLayerId);
            // Drops both ends of the span. Adjacent layers give Take(0) and a missing span gives
            // Take(-2), and both are empty. Count() enumerates the span once before the returned
            // query enumerates it again.
            return layers.Skip(1).Take(layers.Count() - 2);
        }

        /// <inheritdoc/>
        public bool AreLayerSpansOverlapped(ILayerSpanData layerSpan0, ILayerSpanData layerSpan1)
        {
            // All four ids must resolve to master indices; otherwise the spans are treated as not
            // overlapping.
            if (this.GetMasterLayerIndex(layerSpan0.StartLayerId) is int startIndex0 &&
                this.GetMasterLayerIndex(layerSpan0.StopLayerId) is int stopIndex0 &&
                this.GetMasterLayerIndex(layerSpan1.StartLayerId) is int startIndex1 &&
                this.GetMasterLayerIndex(layerSpan1.StopLayerId) is int stopIndex1)
            {
                // Swapping puts each span in low-to-high order, whatever direction it was given
                // in.
                if (startIndex0 > stopIndex0)
                {
                    (startIndex0, stopIndex0) = (stopIndex0, startIndex0);
                }

                if (startIndex1 > stopIndex1)
                {
                    (startIndex1, stopIndex1) = (stopIndex1, startIndex1);
                }

                // Two closed intervals intersect when the larger start is not past the smaller
                // stop. Spans 2..4 and 4..7 give 4 <= 4, so sharing the single layer 4 counts as
                // an overlap.
                int max = Math.Max(startIndex0, startIndex1);
                int min = Math.Min(stopIndex0, stopIndex1);

                return max <= min;
            }

            return false;
        }

        /// <inheritdoc/>
        public bool IsLayerSpanCrossingLineOfSymmetry(ILayerSpanData layerSpan)
        {
            if (this.GetMasterLayerIndex(layerSpan.StartLayerId) is int startIndex &&
                this.GetMasterLayerIndex(layerSpan.StopLayerId) is int stopIndex)
            {
                int min = Math.Min(startIndex, stopIndex);
                int max = Math.Max(startIndex, stopIndex);
                // The test uses the fractional midpoint. With 3.5, span 3..4 crosses and span 2..3
                // does not. With 3.0, any span that includes index 3 crosses.
                return min <= this.MasterStackMidIndexDbl && max >= this.MasterStackMidIndexDbl;
            }

            return false;
        }

        /// <inheritdoc/>
        public virtual IEnumerable<ITypeMetadata> GetAvailableLayerTypesForStack()
        {
            // The base class returns no types, so GetCompatibleLayerTypesForLayer also returns
            // nothing unless this is overridden.
            return Enumerable.Empty<ITypeMetadata>();
        }

        /// <inheritdoc/>
        public virtual IEnumerable<ITypeMetadata> GetCompatibleLayerTypesForLayer(Guid layerId)
        {
            var layer = this.Stack.Layers.GetByKey(layerId);
            // Uses the first group of the layer's type whose name starts with "Compatibility".
            // Without such a group, only the layer's own type qualifies.
            var replacementGroup = layer.Type.GetGroups().FirstOrDefault(g => g.StartsWith("Compatibility"));

            // && binds tighter than ||. A type therefore qualifies when it is the layer's own
            // type, or when a compatibility group exists and the type belongs to it.
            return this.GetAvailableLayerTypesForStack()
                .Where(t => t == layer.Type
                    || !string.IsNullOrEmpty(replacementGroup) && t.BelongsToGroup(replacementGroup));
        }
        #endregion

        #region ILayerStackInfo implementation
        private IStackup Stackup { get; }

        /// <summary>
        /// This is assigned after CollectInfo runs in the constructor.
        /// </summary>
        protected ITypeMetadataProvider LayerSchema { get; }

        /// <inheritdoc/>
        public ILayerStack Stack { get; }

        /// <inheritdoc/>
        public bool IsSymmetric => this.Stack.IsSymmetric;

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> AllLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> Layers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> TopOuterLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> MainLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> BotOuterLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> ElectricLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> ElectricLayersInfo { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> InnerElectricLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> IsolationLayers { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> IsolationLayersInfo { get; protected set; }

        /// <inheritdoc/>
        public IReadOnlyList<ILayer> CoreLayers { get; protected set; }

        /// <inheritdoc/>
        public ILayer TopSurfaceLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer TopSurfaceFinishLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer TopOverlayLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer TopSolderMaskLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer FirstMainLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer TopElectricLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer FirstInnerElectricLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer LastInnerElectricLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer BotElectricLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer LastMainLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer BotSolderMaskLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer BotOverlayLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer BotSurfaceLayer { get; protected set; }

        /// <inheritdoc/>
        public ILayer BotSurfaceFinishLayer { get; protected set; }

        /// <summary>
        /// Gets the layer index of the specified layer.
        /// </summary>
        /// <param name="layer">Layer for which index needs to be returned.</param>
        /// <param name="includeDisabled">If disabled layers should be includd.</param>
        /// <returns>The layer index or null if the layer cannot be found.</returns>
        private int? GetLayerIndex(ILayer layer, bool includeDisabled = false)
        {
            return this.GetLayerIndex(layer?.Id, includeDisabled);
        }

        /// <summary>
        /// Gets the layer index of the layer with the provided id.
        /// </summary>
        /// <param name="layerId">ID of the layer for which index needs to be returned.</param>
        /// <param name="includeDisabled">If disabled layers should be includd.</param>
        /// <returns>The layer index or null if the layer cannot be found.</returns>
        private int? GetLayerIndex(Guid? layerId, bool includeDisabled = false)
        {
            // The position refers to Layers, or to AllLayers when includeDisabled is true. It
            // differs from the master index whenever a disabled layer sits earlier in the stack.
            int index = (includeDisabled ? this.AllLayers : this.Layers).FirstIndexWhere(l => l.Id == layerId);
            return index >= 0 ? index : null;
        }

        /// <inheritdoc/>
        public bool IsValidLayerOrdering => !this.layerOrderingErrors.Value.Any();

        /// <inheritdoc/>
        public IEnumerable<ILayerOrderingError> GetLayerOrderingErrors()
        {
            // Reading this, or IsValidLayerOrdering, runs CollectLayerOrderingErrors on the first
            // call only.
            return this.layerOrderingErrors.Value;
        }

        /// <inheritdoc/>
        public bool IsValidLayerSymmetry => !layerSymmetryErrors.Value.Any();

        /// <inheritdoc/>
        public IEnumerable<ILayerSymmetryError> GetLayerSymmetryErrors()
        {
            return this.layerSymmetryErrors.Value;
        }

        /// <inheritdoc/>
        public ILayer GetLayer(Guid? layerId, bool includeDisabled = false)
        {
            return (includeDisabled ? this.AllLayers : this.Layers)
                .Where(l => l.Id == layerId)
                .FirstOrDefault();
        }

        /// <inheritdoc/>
        public ILayer GetSymmetricLayer(Guid? layerId, bool includeDisabled = false)
        {
            // The mirror is found in MasterLayers and then looked up in the chosen list. A mirror
            // that is disabled therefore gives null unless includeDisabled is true.
            return this.GetLayer(this.GetSymmetricMasterLayer(layerId)?.Id, includeDisabled);
        }

        /// <inheritdoc/>
        public bool HasLayer(Guid? layerId, bool includeDisabled = false)
        {
            return this.GetLayer(layerId, includeDisabled) != null;
        }

        /// <inheritdoc/>
        public bool HasLayer(ILayer layer, bool includeDisabled = false)
        {
            // Compares references, while the Guid overload compares ids through GetLayer.
            return (includeDisabled ? this.AllLayers : this.Layers)
                .Any(l => l == layer);
        }

        /// <inheritdoc/>
        public IEnumerable<ILayer> GetSpanningLayers(
            ILayerSpanData layerSpan, bool includeDisabled = false)
        {
            return this.GetSpanningLayers(
                layerSpan.StartLayerId, layerSpan.StopLayerId, includeDisabled);
        }

        /// <inheritdoc/>
        public IEnumerable<ILayer> GetSpanningLayers(
            Guid? startLayerId, Guid? stopLayerId, bool includeDisabled = false)
        {
            // Works like GetSpanningMasterLayers, but indices and slice come from Layers, or from
            // AllLayers when includeDisabled is true. A disabled endpoint makes the result empty
            // unless disabled layers are included.
            if (this.GetLayerIndex(startLayerId, includeDisabled) is int startIndex &&
                this.GetLayerIndex(stopLayerId, includeDisabled) is int stopIndex &&
                startIndex != stopIndex)
            {
                var min = Math.Min(startIndex, stopIndex);
                var max = Math.Max(startIndex, stopIndex);
                var layers = (includeDisabled ? this.AllLayers : this.Layers)
                    .Skip(min).Take(max - min + 1);

                if (startIndex > stopIndex)
                {
                    layers = layers.Reverse();
                }

                return layers;
            }

            return Enumerable.Empty<ILayer>();
        }

        /// <inheritdoc/>
        public IEnumerable<ILayer> GetLayersBetween(ILayerSpanData layerSpan, bool includeDisabled = false)
        {
            return this.GetLayersBetween(layerSpan.StartLayerId, layerSpan.StopLayerId, includeDisabled);
        }

        /// <inheritdoc/>
        public IEnumerable<ILayer> GetLayersBetween(
            Guid? startLayerId, Guid? stopLayerId, bool includeDisabled = false)
        {
            var layers = this.GetSpanningLayers(startLayerId, stopLayerId, includeDisabled);
            // Drops both ends of the span. Adjacent or unresolved endpoints give an empty result.
            return layers.Skip(1).Take(layers.Count() - 2);
        }

        /// <inheritdoc/>
        public bool IsElectricLayer(Guid? layerId)
        {
            // Only enabled electric layers count.
            return this.ElectricLayers.Any(l => l.Id == layerId);
        }

        /// <inheritdoc/>
        public bool IsOuterElectricLayer(Guid? layerId)
        {
            // Matches the enabled top or bottom electric layer. With a single electric layer, both
            // refer to the same layer.
            return this.TopElectricLayer?.Id == layerId
                || this.BotElectricLayer?.Id == layerId;
        }

        /// <inheritdoc/>
        public bool IsInnerElectricLayer(Guid? layerId)
        {
            // Inner means electric but neither the first nor the last enabled electric layer.
            return this.InnerElectricLayers.Any(l => l.Id == layerId);
        }

        /// <inheritdoc/>
        public int? GetDistanceBetweenLayers(Guid? layer0Id, Guid? layer1Id)
        {
            // Uses master indices, so disabled layers between the two still count toward the
            // distance. Example: indices 7 and 2 give 5. A missing id gives null.
            int? layer0Pos = this.GetMasterLayerIndex(layer0Id);
            int? layer1Pos = this.GetMasterLayerIndex(layer1Id);
            int? distance = layer0Pos - layer1Pos;

            // We do not need to know on which side the electric layer is positioned relatively to the given layer.
            return distance != null ? Math.Abs((int)distance) : null;
        }

        /// <inheritdoc/>
        public int? GetMinDistanceToOuterElectricLayer(Guid? layerId)
        {
            int? topDistance = this.GetDistanceBetweenLayers(layerId, this.TopElectricLayer?.Id);
            int? botDistance = this.GetDistanceBetweenLayers(layerId, this.BotElectricLayer?.Id);

            // A lifted > comparison is false when either side is null, so topDistance is returned
            // in that case. Ties also return topDistance.
            return topDistance > botDistance ? botDistance : topDistance;
        }

        /// <inheritdoc/>
        public ILayer GetNearestOuterElectricLayer(Guid? layerId, bool reverseOrdering = false)
        {
            int? topDistance = this.GetDistanceBetweenLayers(layerId, this.TopElectricLayer?.Id);
            int? botDistance = this.GetDistanceBetweenLayers(layerId, this.BotElectricLayer?.Id);

            // Ties and null distances both pick TopElectricLayer.
            return topDistance > botDistance ? this.BotElectricLayer : this.TopElectricLayer;
        }

        /// <inheritdoc/>
        public ILayer GetNearestElectricLayer(Guid? layerId, bool reverseOrdering = false)
        {
            // Distances use master indices. OrderBy is stable, so among equal distances the
            // earlier layer in the list wins. Example: with layerId at index 4 and electric layers
            // at 2 and 6, both are at distance 2. The upper one wins by default, and the lower one
            // wins with reverseOrdering.
            IEnumerable<ILayer> layers = this.ElectricLayers;

            if (reverseOrdering)
            {
                layers = layers.Reverse();
            }

            // If layerId is not in MasterLayers, every distance is null and the first layer of the
            // list, possibly reversed, is returned.
            return layers.Select(l => new { Layer = l, Distance = this.GetDistanceBetweenLayers(l.Id, layerId) })
                .OrderBy(x => x.Distance)
                .Select(x => x.Layer)
                .FirstOrDefault();
        }

        /// <inheritdoc/>
        public ILayer GetNearestInnerElectricLayer(Guid? layerId, bool reverseOrdering = false)
        {
            // Same as GetNearestElectricLayer, but only inner layers take part. The result is null
            // when there are fewer than three enabled electric layers.
            IEnumerable<ILayer> layers = this.InnerElectricLayers;

            if (reverseOrdering)
            {
                layers = layers.Reverse();
            }

            return layers.Select(l => new { Layer = l, Distance = this.GetDistanceBetweenLayers(l.Id, layerId) })
                .OrderBy(x => x.Distance)
                .Select(x => x.Layer)
                .FirstOrDefault();
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Compares each enabled layer in the upper half of MasterLayers with its mirror, then
        /// reports enabled layers below the mirror of the top layer. Example: 9 master layers with
        /// a main region at 1..6 give mid index 3. Indices 0..3 are compared with 7..4, and index 8
        /// has no counterpart.
        /// </summary>
        private IEnumerable<ILayerSymmetryError> CollectLayerSymmetryErrors()
        {
            var errors = new List<ILayerSymmetryError>();

            // Managed stacks report no symmetry errors.
            if (this.Stack.IsManaged)
            {
                return errors;
            }

            // The upper bound is inclusive. With an odd main region, the mid layer is compared
            // with itself and always passes.
            for (var i = 0; i <= this.MasterStackMidIndex; i++)
            {
                var layer0 = this.MasterLayers[i];

                // Disabled upper layers are skipped. Only layer0 is tested for being enabled; the
                // mirror is taken from MasterLayers as it is.
                if (!this.HasLayer(layer0))
                {
                    continue;
                }

                var layer1 = this.GetSymmetricMasterLayer(i);
                if (layer1 is null)
                {
                    // A mirror outside the list is reported with only the upper layer filled in.
                    errors.Add(new LayerSymmetryError(this.Stack, null, layer0, null, null, null));
                    continue;
                }

                // Different types give one error, and their properties are not compared.
                if (layer0.Type != layer1.Type)
                {
                    errors.Add(new LayerSymmetryError(this.Stack, null, layer0, null, layer1, null));
                    continue;
                }

                // Compares every default property of the type, except properties marked
                // ExcludeFromStackSymmetry in their schema extension or sourced from
                // "StackupDocumentLayerSchema". object.Equals treats two nulls as equal and
                // otherwise uses the value's own Equals.
                foreach (var prop in layer0.Type.DefaultProperties.Where(p =>
                    !(p.GetSchemaExtension()?.ExcludeFromStackSymmetry ?? false) &&
                    p.Source != "StackupDocumentLayerSchema"))
                {
                    var value0 = layer0.Properties.GetOrDefault(prop.PropertyName);
                    var value1 = layer1.Properties.GetOrDefault(prop.PropertyName);

                    if (!object.Equals(value0, value1))
                    {
                        errors.Add(new LayerSymmetryError(this.Stack, prop, layer0, value0, layer1, value1));
                    }
                }
            }

            // The mirror of index 0 is the lowest position that has a counterpart. Each enabled
            // layer past it is reported with only the lower layer filled in. Without a main region
            // that mirror is Count - 1, so the loop never runs.
            for (var i = this.GetSymmetricMasterLayerIndex(0) + 1; i < this.MasterLayers.Count; i++)
            {
                var layer = this.MasterLayers[i.Value];

                if (!this.HasLayer(layer))
                {
                    continue;
                }

                errors.Add(new LayerSymmetryError(this.Stack, null, null, null, layer, null));
            }

            return errors;
        }

        /// <summary>
        /// Runs the four neighbour checks first, then the mid-foil and duplicate checks, and errors
        /// appear in that order. One layer can be reported several times.
        /// </summary>
        protected virtual IEnumerable<ILayerOrderingError> CollectLayerOrderingErrors()
        {
            var errors = new List<ILayerOrderingError>();

            // Managed stacks report no ordering errors.
            if (this.Stack.IsManaged)
            {
                return errors;
            }

            CheckOuterLayers(errors);
            CheckStiffenerLayers(errors);
            CheckSurfaceFinishLayers(errors);
            CheckElectricalLayers(errors);

            // MasterStackMidLayer is set only for a symmetric stack with an odd count. This check
            // therefore fires only when that single middle layer belongs to "Compatibility/Foil".
            if (this.Stack.IsSymmetric &&
                this.MasterStackMidLayer is ILayer midLayer &&
                midLayer.BelongsToGroup("Compatibility/Foil"))
            {
                errors.Add(new LayerOrderingError(
                    this.Stack, this.MasterStackMidLayer, string.Format(Properties.Resources.Validation_Layer_Ordering_MiddleLayerIsFoil,
                        this.MasterStackMidLayer.Name, this.MasterStackMidLayer.Type.DisplayName)));
            }

            var outerExtraSolderMask = this.TopOuterLayers
                .Where(l => l.IsSolderMask());
            // If there is more than one solder mask above the main region, every one of them is
            // flagged, not just the extras.
            if (outerExtraSolderMask.Count() > 1)
            {
                foreach (var layer in outerExtraSolderMask)
                {
                    errors.Add(new LayerOrderingError(this.Stack, layer,
                        string.Format(Properties.Resources.Validation_Layer_Ordering_DuplicateLayer, layer.Name, layer.Type.DisplayName)));
                }
            }

            var bottomOuterExtraSolderMask = this.BotOuterLayers
                .Where(l => l.IsSolderMask());
            if (bottomOuterExtraSolderMask.Count() > 1)
            {
                foreach (var layer in bottomOuterExtraSolderMask)
                {
                    errors.Add(new LayerOrderingError(this.Stack, layer,
                        string.Format(Properties.Resources.Validation_Layer_Ordering_DuplicateLayer, layer.Name, layer.Type.DisplayName)));
                }
            }

            // Reversing puts the overlay nearest the main region first. Skip(1) keeps that overlay
            // and flags every other top overlay.
            foreach (var layer in this.TopOuterLayers.Reverse().Where(l => l.IsOverlay()).Skip(1))
            {
                errors.Add(new LayerOrderingError(this.Stack, layer,
                    string.Format( Properties.Resources.Validation_Layer_Ordering_DuplicateLayer, layer.Name, layer.Type.DisplayName)));
            }

            // BotOuterLayers already runs outward from the main region, so the nearest overlay is
            // the one skipped.
            foreach (var layer in this.BotOuterLayers.Where(l => l.IsOverlay()).Skip(1))
            {
                errors.Add(new LayerOrderingError(this.Stack, layer,
                    string.Format(Properties.Resources.Validation_Layer_Ordering_DuplicateLayer, layer.Name, layer.Type.DisplayName)));
            }

            return errors;
        }

        /// <summary>
        /// Walks consecutive pairs of electric master layers, disabled ones included. Both layers
        /// of a pair are flagged when no isolation layer lies between them in AllLayers. Directly
        /// adjacent electric layers have nothing between them and are flagged. A layer in two
        /// failing pairs gets two errors.
        /// </summary>
        private void CheckElectricalLayers(List<ILayerOrderingError> errors)
        {
            // This is null when there are no electric layers, but Skip(1) then yields nothing, so
            // it is never dereferenced.
            ILayer prevElectricLayer = this.ElectricMasterLayers.FirstOrDefault();

            var testList = new List<Tuple<ILayer, ILayer>>();

            foreach (var layer in this.ElectricMasterLayers.Skip(1))
            {
                if (!this.GetLayersBetween(new LayerSpanData(prevElectricLayer.Id, layer.Id), true)
                        .Any(l => l.IsIsolation()))
                {
                    var tuple = new Tuple<ILayer, ILayer>(prevElectricLayer, layer);
                    testList.Add(tuple);
                }

                prevElectricLayer = layer;
            }

            foreach (var tuple in testList)
            {
                var msg = $"{Properties.Resources.Validation_Layer_Ordering_NoIsolationBetweenElectricLayers} ({tuple.Item1.Name}/{tuple.Item2.Name})";

                errors.Add(new LayerOrderingError(this.Stack, tuple.Item1, msg));
                errors.Add(new LayerOrderingError(this.Stack, tuple.Item2, msg));
            }
        }

        /// <summary>
        /// Checks layout groups in three places. Top and bottom outer layers must be in
        /// "Layout/Outer" or have no layout group. Main master layers other than stiffeners and
        /// plating must be in "Layout/Main" or have none. Overlays and solder masks also get
        /// neighbour checks.
        /// </summary>
        private void CheckOuterLayers(List<ILayerOrderingError> errors)
        {
            foreach (var layer in this.TopOuterLayers)
            {
                string layoutGrp = layer.GetFirstGroupStartsWith("Layout");

                // Layers without a layout group pass; only a layout group other than
                // "Layout/Outer" is an error.
                if (!string.IsNullOrEmpty(layoutGrp) && layoutGrp != "Layout/Outer")
                {
                    errors.Add(new LayerOrderingError(this.Stack, layer,
                        string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, layer.Name, layer.Type.DisplayName)));
                }

                // A top overlay is misplaced when GetLayerBelow(true) returns a layer that is not
                // electric, solder mask, bikini coverlay, stiffener or plating. A missing
                // neighbour passes.
                if (layer.IsOverlay())
                {
                    var layerBelow = layer.GetLayerBelow(true);

                    if (layerBelow is object
                        && !layerBelow.IsElectric()
                        && !layerBelow.IsSolderMask()
                        && !layerBelow.IsBikiniCoverlay()
                        && !layerBelow.IsStiffener()
                        && !layerBelow.IsPlating()
                        )
                    {
                        errors.Add(new LayerOrderingError(this.Stack, layer,
                            string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, layer.Name, layer.Type.DisplayName)));
                    }
                }
            }

            // Uses the master main region, so disabled layers are checked here too, while the
            // outer checks use enabled lists.
            var mainMasterNotStiffeners = this.MainMasterLayers
                .Where(x => !x.IsStiffener() && !x.IsPlating());
            foreach (var layer in mainMasterNotStiffeners)
            {
                string layoutGrp = layer.GetFirstGroupStartsWith("Layout");

                if (!string.IsNullOrEmpty(layoutGrp) && layoutGrp != "Layout/Main")
                {
                    errors.Add(new LayerOrderingError(this.Stack, layer,
                        string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, layer.Name, layer.Type.DisplayName)));
                }
            }

            var bottomNotStiffeners = this.BotOuterLayers
                .Where(x => !x.IsStiffener() && !x.IsPlating());
            foreach (var layer in bottomNotStiffeners)
            {
                string layoutGrp = layer.GetFirstGroupStartsWith("Layout");

                if (!string.IsNullOrEmpty(layoutGrp) && layoutGrp != "Layout/Outer")
                {
                    errors.Add(new LayerOrderingError(this.Stack, layer,
                        string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, layer.Name, layer.Type.DisplayName)));
                }

                // This mirrors the top overlay check, using the neighbour from
                // GetLayerAbove(true).
                if (layer.IsOverlay())
                {
                    var layerAbove = layer.GetLayerAbove(true);

                    if (layerAbove is object
                        && !layerAbove.IsElectric()
                        && !layerAbove.IsSolderMask()
                        && !layerAbove.IsBikiniCoverlay()
                        && !layerAbove.IsStiffener()
                        && !layerAbove.IsPlating()
                        )
                    {
                        errors.Add(new LayerOrderingError(this.Stack, layer,
                            string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, layer.Name, layer.Type.DisplayName)));
                    }
                }
            }

            if (this.TopSolderMaskLayer is object)
            {
                // The top solder mask must be the last top outer layer once surface-finish,
                // adhesive, stiffener and plating layers are ignored, which is the one nearest the
                // main region.
                if (this.TopSolderMaskLayer != this.TopOuterLayers.LastOrDefault(x => !x.IsSurfaceFinish() && !x.IsAdhesive()
                    && !x.IsStiffener() && !x.IsPlating()))
                {
                    errors.Add(new LayerOrderingError(this.Stack, this.TopSolderMaskLayer,
                        string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, this.TopSolderMaskLayer.Name, this.TopSolderMaskLayer.Type.DisplayName)));
                }

                int topSoldMaskIndex = this.AllLayers.FirstIndexWhere(x => x.Id == this.TopSolderMaskLayer.Id);
                // The bound uses Stack.Layers.Count, from which AllLayers was copied, so index + 1
                // stays in range. An isolation layer right beneath the mask, other than adhesive
                // or stiffener, is an error; printed types skip this check.
                if (topSoldMaskIndex >= 0 && topSoldMaskIndex < this.Stack.Layers.Count - 1 && !this.IsPrintedType)
                {
                    var layerBelow = this.AllLayers[topSoldMaskIndex + 1]; // i.e. topmost layer is on index 0.
                    if (layerBelow is object && layerBelow.IsIsolation()
                        && !layerBelow.IsAdhesive() && !layerBelow.IsStiffener())
                    {
                        errors.Add(new LayerOrderingError(this.Stack, this.TopSolderMaskLayer,
                            string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, this.TopSolderMaskLayer.Name, this.TopSolderMaskLayer.Type.DisplayName)));
                    }
                }
            }

            if (this.BotSolderMaskLayer is object)
            {
                // The bottom solder mask must be the first bottom outer layer under the same
                // exclusions.
                if (this.BotSolderMaskLayer != this.BotOuterLayers.FirstOrDefault(x => !x.IsSurfaceFinish() && !x.IsAdhesive()
                    && !x.IsStiffener() && !x.IsPlating()))
                {
                    errors.Add(new LayerOrderingError(this.Stack, this.BotSolderMaskLayer,
                        string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, this.BotSolderMaskLayer.Name, this.BotSolderMaskLayer.Type.DisplayName)));
                }

                int botSoldMaskIndex = this.AllLayers
                    .FirstIndexWhere(x => x.Id == this.BotSolderMaskLayer.Id);

                // index > 0 keeps index - 1 in range. The neighbour read is the one at the lower
                // index, toward the main region, and it is tested the same way as on top.
                if (botSoldMaskIndex > 0 && !this.IsPrintedType)
                {
                    var layerBelow = this.AllLayers[botSoldMaskIndex - 1]; // i.e. bottommost layer is on highest index.
                    if (layerBelow is object && layerBelow.IsIsolation()
                        && !layerBelow.IsAdhesive() && !layerBelow.IsStiffener())
                    {
                        errors.Add(new LayerOrderingError(this.Stack, this.BotSolderMaskLayer,
                            string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, this.BotSolderMaskLayer.Name, this.BotSolderMaskLayer.Type.DisplayName)));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the position in any given list by id, or null when the id is absent.
        /// </summary>
        public int? GetIndexOfLayer(IReadOnlyList<ILayer> layers, Guid? layerId)
        {
            int index = layers.FirstIndexWhere(l => l.Id == layerId);
            return index >= 0 ? index : null;
        }

        /// <summary>
        /// Only stiffeners outside the electric layers are checked. For a stiffener above the top
        /// electric layer, walking down must reach an electric layer before any overlay. For one
        /// below the bottom electric layer, walking up must do the same. Reaching the end of the
        /// stack passes. Indices come from Layers; with no electric layer, the lifted comparisons
        /// are false and nothing is checked.
        /// </summary>
        private void CheckStiffenerLayers(List<ILayerOrderingError> errors)
        {
            int? topElectIndex = GetLayerIndex(this.TopElectricLayer);
            int? botElectIndex = GetLayerIndex(this.BotElectricLayer);

            foreach (var layer in this.Layers.Where(l => l.IsStiffener()))
            {
                int? stiffIndex = GetLayerIndex(layer);

                if (stiffIndex < topElectIndex)
                {
                    // Check is there electrical or overlay layer between.
                    ILayer belowLayer = layer.GetLayerBelow(true);
                    while (belowLayer is object)
                    {
                        if (belowLayer.IsElectric())
                        {
                            // Layer is valid.
                            break;
                        }

                        if (belowLayer.IsOverlay())
                        {
                            errors.Add(new LayerOrderingError(this.Stack, layer, string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, layer.Name, layer.Type.DisplayName)));
                            break;
                        }

                        belowLayer = belowLayer.GetLayerBelow(true);
                    }
                }
                else if (stiffIndex > botElectIndex)
                {
                    // Check is there electrical or overlay layer between.
                    ILayer aboveLayer = layer.GetLayerAbove(true);
                    while (aboveLayer is object)
                    {
                        if (aboveLayer.IsElectric())
                        {
                            // Layer is valid.
                            break;
                        }

                        if (aboveLayer.IsOverlay())
                        {
                            errors.Add(new LayerOrderingError(this.Stack, layer, string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, layer.Name, layer.Type.DisplayName)));
                            break;
                        }

                        aboveLayer = aboveLayer.GetLayerAbove(true);
                    }
                }
            }
        }

        private void CheckSurfaceFinishLayers(List<ILayerOrderingError> errors)
        {
            // Each enabled surface-finish layer is checked against the neighbours from
            // GetLayerAbove(true) and GetLayerBelow(true). Exactly one neighbour must be foil, and
            // copper orientation must not face the finish. One layer can collect several errors.
            foreach (var layer in this.Layers.Where(l => l.IsSurfaceFinish()))
            {
                var layerAbove = layer.GetLayerAbove(true);
                var layerBelow = layer.GetLayerBelow(true);

                // The layer is misplaced when the top electric layer is directly above it or the
                // bottom one directly below it. This applies only when those two differ; with one
                // electric layer or none they are equal and nothing is added.
                if (layerAbove == this.TopElectricLayer
                    || layerBelow == this.BotElectricLayer)
                {
                    if (this.TopElectricLayer != this.BotElectricLayer)
                    {
                        errors.Add(new LayerOrderingError(this.Stack, layer, string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, layer.Name, layer.Type.DisplayName)));
                    }
                }

                // A missing neighbour counts as no foil, so a finish at the end of the stack needs
                // foil on its one existing side.
                bool foilAbove = layerAbove != null && layerAbove.BelongsToGroup("Compatibility/Foil");
                bool foilBelow = layerBelow != null && layerBelow.BelongsToGroup("Compatibility/Foil");

                if (!foilAbove && !foilBelow)
                {
                    errors.Add(new LayerOrderingError(this.Stack, layer, string.Format(Properties.Resources.Validation_Layer_Ordering_InvalidPosition, layer.Name, layer.Type.DisplayName)));
                }

                if (foilAbove && foilBelow)
                {
                    errors.Add(new LayerOrderingError(this.Stack, layer, string.Format(Properties.Resources.Validation_Layer_Ordering_SurfaceFinishBetweenTwoFoil, layer.Name, layer.Type.DisplayName)));
                }

                // Only concrete Layer instances with a CopperOrientation property are checked,
                // through LayerHelper.GetCooperOrientation. The layer above is reported when its
                // orientation is Above, and the layer below when its orientation is Below.
                if (layerAbove != null && layerAbove.IsElectric()
                    && layerAbove is Layer l0 && l0.Properties.ContainsKey("CopperOrientation")
                    && LayerHelper.GetCooperOrientation(l0) == CopperOrientation.Above)
                {
                    errors.Add(new LayerOrderingError(this.Stack, layer, string.Format(Properties.Resources.Validation_Layer_Ordering_SurfaceFinishAndCopperOrientation, layer.Name, layer.Type.DisplayName)));
                }

                if (layerBelow != null && layerBelow.IsElectric()
                    && layerBelow is Layer l1 && l1.Properties.ContainsKey("CopperOrientation")
                    && LayerHelper.GetCooperOrientation(l1) == CopperOrientation.Below)
                {
                    errors.Add(new LayerOrderingError(this.Stack, layer, string.Format(Properties.Resources.Validation_Layer_Ordering_SurfaceFinishAndCopperOrientation, layer.Name, layer.Type.DisplayName)));
                }
            }
        }
        #endregion
    }
}
