/*
 * Query surface over one layer stack's layers, grouped into a master family and a regular family.
 * Each family exposes full lists, top outer, main and bottom outer partitions, electric subsets
 * and named boundary layers. Index and lookup methods take a layer, a Guid? or a layer span and
 * return nullable results, so callers must handle null. Symmetry helpers map an index, id or span
 * to its mirror counterpart, and the ordering and symmetry checks each come as both a flag and an
 * enumerable of errors.
 */
using System;
using System.Collections.Generic;
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager
{
    public interface ILayerStackInfo
    {
        /// <summary>
        /// Each of these five lists has a same-named regular counterpart further down, without
        /// Master in the name.
        /// </summary>
        IReadOnlyList<ILayer> MasterLayers { get; }

        IReadOnlyList<ILayer> TopOuterMasterLayers { get; }
        
        IReadOnlyList<ILayer> MainMasterLayers { get; }

        IReadOnlyList<ILayer> BotOuterMasterLayers { get; }

        IReadOnlyList<ILayer> ElectricMasterLayers { get; }

        ILayer TopElectricMasterLayer { get; }

        ILayer BotElectricMasterLayer { get; }

        /// <summary>
        /// The middle position is exposed as both int and double, with the layer at that position
        /// given by MasterStackMidLayer.
        /// </summary>
        int MasterStackMidIndex { get; }

        double MasterStackMidIndexDbl { get; }

        ILayer MasterStackMidLayer { get; }

        /// <summary>
        /// Both overloads return int?, so the result can be passed straight to
        /// GetSymmetricMasterLayerIndex(int?) or GetSymmetricMasterLayer(int?) without unwrapping.
        /// </summary>
        int? GetMasterLayerIndex(ILayer layer);

        int? GetMasterLayerIndex(Guid? layerId);

        int? GetSymmetricMasterLayerIndex(int? masterLayerIndex);

        int? GetSymmetricMasterLayerIndex(Guid? layerId);

        ILayer GetSymmetricMasterLayer(int? masterLayerIndex);

        ILayer GetSymmetricMasterLayer(Guid? layerId);

        /// <summary>
        /// Takes and returns ILayerSpanData, so the mirrored span can be fed back into any
        /// span-taking member here.
        /// </summary>
        ILayerSpanData GetSymmetricMasterLayerSpan(ILayerSpanData layerSpan);

        /// <summary>
        /// Spanning and Between queries each come as a span overload and a start/stop Guid?
        /// overload; the span carries the same StartLayerId and StopLayerId pair.
        /// </summary>
        IEnumerable<ILayer> GetSpanningMasterLayers(ILayerSpanData layerSpan);

        IEnumerable<ILayer> GetSpanningMasterLayers(Guid? startLayerId, Guid? stopLayerId);

        IEnumerable<ILayer> GetMasterLayersBetween(ILayerSpanData layerSpan);

        IEnumerable<ILayer> GetMasterLayersBetween(Guid? startLayerId, Guid? stopLayerId);

        bool AreLayerSpansOverlapped(ILayerSpanData layerSpan0, ILayerSpanData layerSpan1);

        bool IsLayerSpanCrossingLineOfSymmetry(ILayerSpanData layerSpan);

        IEnumerable<ITypeMetadata> GetAvailableLayerTypesForStack();

        IEnumerable<ITypeMetadata> GetCompatibleLayerTypesForLayer(Guid layerId);

        /// <summary>
        /// Works on any supplied list, such as MasterLayers or ElectricLayers, and returns int?.
        /// </summary>
        int? GetIndexOfLayer(IReadOnlyList<ILayer> layers, Guid? layerId);

        ILayerStack Stack { get; }

        bool IsSymmetric { get; }

        bool IsPrintedType { get; }

        /// <summary>
        /// AllLayers sits beside Layers, and ElectricLayersInfo and IsolationLayersInfo sit beside
        /// ElectricLayers and IsolationLayers, all with the same list type.
        /// </summary>
        IReadOnlyList<ILayer> AllLayers { get; }

        IReadOnlyList<ILayer> Layers { get; }

        IReadOnlyList<ILayer> TopOuterLayers { get; }

        IReadOnlyList<ILayer> MainLayers { get; }

        IReadOnlyList<ILayer> BotOuterLayers { get; }

        IReadOnlyList<ILayer> ElectricLayers { get; }

        IReadOnlyList<ILayer> ElectricLayersInfo { get; }

        IReadOnlyList<ILayer> InnerElectricLayers { get; }

        IReadOnlyList<ILayer> IsolationLayers { get; }

        IReadOnlyList<ILayer> IsolationLayersInfo { get; }

        IReadOnlyList<ILayer> CoreLayers { get; }

        /// <summary>
        /// Named single layers, declared from the top surface through the electric and main
        /// boundaries down to the bottom surface.
        /// </summary>
        ILayer TopSurfaceLayer { get; }

        ILayer TopSurfaceFinishLayer { get; }

        ILayer TopOverlayLayer { get; }

        ILayer TopSolderMaskLayer { get; }

        ILayer FirstMainLayer { get; }

        ILayer TopElectricLayer { get; }

        ILayer FirstInnerElectricLayer { get; }

        ILayer LastInnerElectricLayer { get; }

        ILayer BotElectricLayer { get; }

        ILayer LastMainLayer { get; }

        ILayer BotSolderMaskLayer { get; }

        ILayer BotOverlayLayer { get; }

        ILayer BotSurfaceLayer { get; }

        ILayer BotSurfaceFinishLayer { get; }

        /// <summary>
        /// Each validity check pairs a bool with an enumerable of errors: ILayerOrderingError names
        /// a stack and a layer, while ILayerSymmetryError names a property and two layers with
        /// their values.
        /// </summary>
        bool IsValidLayerOrdering { get; }

        IEnumerable<ILayerOrderingError> GetLayerOrderingErrors();

        bool IsValidLayerSymmetry { get; }

        IEnumerable<ILayerSymmetryError> GetLayerSymmetryErrors();

        /// <summary>
        /// includeDisabled defaults to false on each member that declares it, from GetLayer through
        /// GetLayersBetween.
        /// </summary>
        ILayer GetLayer(Guid? layerId, bool includeDisabled = false);

        ILayer GetSymmetricLayer(Guid? layerId, bool includeDisabled = false);

        bool HasLayer(Guid? layerId, bool includeDisabled = false);

        bool HasLayer(ILayer layer, bool includeDisabled = false);

        IEnumerable<ILayer> GetSpanningLayers(ILayerSpanData layerSpan, bool includeDisabled = false);

        IEnumerable<ILayer> GetSpanningLayers(Guid? startLayerId, Guid? stopLayerId, bool includeDisabled = false);

        IEnumerable<ILayer> GetLayersBetween(ILayerSpanData layerSpan, bool includeDisabled = false);

        IEnumerable<ILayer> GetLayersBetween(Guid? startLayerId, Guid? stopLayerId, bool includeDisabled = false);

        bool IsElectricLayer(Guid? layerId);

        bool IsOuterElectricLayer(Guid? layerId);

        bool IsInnerElectricLayer(Guid? layerId);
        
        /// <summary>
        /// Distance queries return int?, so callers must handle null.
        /// </summary>
        int? GetDistanceBetweenLayers(Guid? layer0Id, Guid? layer1Id);

        int? GetMinDistanceToOuterElectricLayer(Guid? layerId);

        /// <summary>
        /// reverseOrdering defaults to false in all three nearest-layer queries.
        /// </summary>
        ILayer GetNearestOuterElectricLayer(Guid? layerId, bool reverseOrdering = false);

        ILayer GetNearestElectricLayer(Guid? layerId, bool reverseOrdering = false);

        ILayer GetNearestInnerElectricLayer(Guid? layerId, bool reverseOrdering = false);

        ILayerStack GetDefaultStack();

        /// <summary>
        /// Declared void with no parameters; it is the only member here without a result.
        /// </summary>
        void CollectInfo();
    }
}
