using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Plugins.ReuseTopology.Utils;

namespace Melnotro.Plugins.ReuseTopology.PcbFragments
{
    using PCB = Melnotro.Plugins.ReuseTopology.PcbPrimitives;

    /// <summary>
    /// Offset, mirror axis and rotation that carry the source block onto one target block, applied
    /// to copies of source primitives.
    /// </summary>
    public class PcbPlacementParams
    {
        /// <summary>
        /// Defaults mean neither flip nor rotation; offsets start at zero.
        /// </summary>
        public PcbPlacementParams()
        {
            MirrorAxis = 0;
            NeedFlip = false;
            RotationCX = 0;
            RotationCY = 0;
            RotationAngle = 0;
            NeedRotate = false;
        }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }

        /// <summary>
        /// Gets or sets Horizontal Axis
        /// </summary>        
        public int MirrorAxis { get; set; }

        /// <summary>
        /// Gets or sets flag if Flip is needed
        /// </summary>        
        public bool NeedFlip { get; set; }

        /// <summary>
        /// Gets or sets Rotation Command Center X
        /// </summary>        
        public int RotationCX { get; set; }

        /// <summary>
        /// Gets or sets Rotation Command Center Y
        /// </summary>        
        public int RotationCY { get; set; }

        /// <summary>
        /// Gets or sets Rotation Angle
        /// </summary>        
        public double RotationAngle { get; set; }

        /// <summary>
        /// Gets or sets flag if Rotation is needed
        /// </summary>        
        public bool NeedRotate { get; set; }
    }

    /// <summary>
    /// Represents a mapping between source PcbFragment and destination PcbFragment
    /// </summary>
    public class PcbFragmentMapping
    {
        /// <summary>
        /// Data constructor
        /// </summary>
        internal PcbFragmentMapping(PcbFragment srcFragment, PcbFragment dstFragment,
            IDictionary<PCB.PcbComponent, PcbComponentMapping> srcComponentMappings, IDictionary<PCB.PcbNet, PcbNetMapping> srcNetMappings)
        {
            ComponentMapChanged = false;
            SrcFragment = srcFragment;
            DstFragment = dstFragment;
            SrcComponentMappings = srcComponentMappings;
            SrcNetMappings = srcNetMappings;
        }

        /// <summary>
        ///  Gets flag if ComponentMap has been changed
        /// </summary>
        public bool ComponentMapChanged
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets source fragment of implementation mapping
        /// </summary>
        public PcbFragment SrcFragment { get; private set; }

        /// <summary>
        /// Gets destination (variant) fragment of implementation mapping
        /// </summary>
        public PcbFragment DstFragment { get; private set; }

        /// <summary>
        /// Gets source (implementation) component mappings in implementation mapping
        /// </summary>
        public IDictionary<PCB.PcbComponent, PcbComponentMapping> SrcComponentMappings { get; private set; }

        /// <summary>
        /// Gets source (implementation) net mappings in implementation mapping
        /// </summary>
        internal IDictionary<PCB.PcbNet, PcbNetMapping> SrcNetMappings { get; private set; }

        /// <summary>
        /// Indicates whether the destination (variant) fragment is the same as source (implementation) fragment
        /// </summary>
        internal bool IsReferenceFragment { get => SrcFragment == DstFragment; }

        public override string ToString()
        {
            return $"Components: {string.Join(",", SrcComponentMappings.Values)}{Environment.NewLine}" +
                $"Nets: {string.Join(",", SrcNetMappings.Values)}";
        }

        public bool RoutingDetectedCriteria()
        {
            return DstFragment != null && (DstFragment.IsLocalNetRoutedDetected() || DstFragment.IsExternalNetConnectedCopperDetected());
        }

        private bool IsTopOrBottomLayer(RT_PCB.TV6_Layer layer)
        {
            return layer == RT_PCB.TV6_Layer.eTopLayer || layer == RT_PCB.TV6_Layer.eBottomLayer;
        }

        /// <summary>
        /// Offset is measured from the given origin to the target base component, so callers pass
        /// the point the source is anchored at. Rotation and mirror are both centred on the source
        /// base component, so flip and rotate happen before the offset move.
        /// </summary>
        public PcbPlacementParams GetPlacementParams(PCB.PcbComponent targetBlockBaseComponent, int originX, int originY)
        {
            PcbPlacementParams placementParams = new PcbPlacementParams();

            placementParams.OffsetX = targetBlockBaseComponent.Primitive.GetState_XLocation() - originX;
            placementParams.OffsetY = targetBlockBaseComponent.Primitive.GetState_YLocation() - originY;

            // Finds the source component mapped to the target; when the target is not in this
            // mapping, only the offset is set and no flip or rotation is done.
            PCB.PcbComponent sourceBaseComponent = SrcComponentMappings.Values.FirstOrDefault(x => x.DstComponent == targetBlockBaseComponent)?.SrcComponent;

            if (sourceBaseComponent != null)
            {
                placementParams.MirrorAxis = sourceBaseComponent.Primitive.GetState_XLocation();
                placementParams.RotationCX = sourceBaseComponent.Primitive.GetState_XLocation();
                placementParams.RotationCY = sourceBaseComponent.Primitive.GetState_YLocation();
                // Difference of absolute rotations, so a source at 90 and a target at 270 gives
                // 180.
                placementParams.RotationAngle = targetBlockBaseComponent.Primitive.GetState_Rotation() - sourceBaseComponent.Primitive.GetState_Rotation();

                RT_PCB.TV6_Layer targetVar = sourceBaseComponent.Primitive.GetState_Layer();
                RT_PCB.TV6_Layer targetCompLayer = targetBlockBaseComponent.Primitive.GetState_Layer();

                // Flip only between the two outer copper layers; a component on any other layer,
                // or on the same side, is never flipped.
                placementParams.NeedFlip = targetVar != targetCompLayer
                    && IsTopOrBottomLayer(targetVar)
                    && IsTopOrBottomLayer(targetCompLayer);

                // A flip forces rotation too, because the 180 added below has to be applied after
                // the horizontal mirror.
                placementParams.NeedRotate = placementParams.NeedFlip || placementParams.RotationAngle != 0;

                if (placementParams.NeedFlip)
                {
                    // Mirroring about a vertical line through the base component and then turning
                    // 180 gives the same result as a mirror about the horizontal axis; a 0 degree
                    // difference becomes 180.
                    placementParams.RotationAngle += 180;
                }
            }

            return placementParams;
        }

        /// <summary>
        /// Anchors on the source base component, so the offset is the plain distance between the
        /// source and target base components; with no match the origin stays at 0,0.
        /// </summary>
        public PcbPlacementParams GetPlacementParams(PCB.PcbComponent targetBlockBaseComponent)
        {
            int originX = 0;
            int originY = 0;
            PCB.PcbComponent sourceBaseComponent = SrcComponentMappings.Values.FirstOrDefault(x => x.DstComponent == targetBlockBaseComponent)?.SrcComponent;

            if (sourceBaseComponent != null)
            {
                originX = sourceBaseComponent.Primitive.GetState_XLocation();
                originY = sourceBaseComponent.Primitive.GetState_YLocation(); 
            }

            return GetPlacementParams(targetBlockBaseComponent, originX, originY);
        }

        public PCB.PcbComponent GetSourceBaseComponent()
        {
            return SrcFragment.BaseComponent;
        }

        /// <summary>
        /// Throws when the source base component has no entry in the component mappings.
        /// </summary>
        public PCB.PcbComponent GetTargetBaseComponent()
        {
            return SrcComponentMappings[GetSourceBaseComponent()].DstComponent;
        }

        /// <summary>
        /// Adjust Implementation mapping for new set of components
        /// </summary>
        public void SwitchTargetComponent(PCB.PcbComponent oldComponent, PCB.PcbComponent newComponent)
        {
            if (DstFragment.Components.Contains(oldComponent) &&
                !DstFragment.Components.Contains(newComponent))
            {
                DstFragment.Components.Remove(oldComponent);
                DstFragment.Components.Add(newComponent);

                // Assumes a mapping points at the old component; otherwise the default pair has a
                // null key and the indexer throws.
                var kvp = SrcComponentMappings.FirstOrDefault(x => x.Value.DstComponent == oldComponent);

                SrcComponentMappings[kvp.Key] = new PcbComponentMapping(kvp.Value.SrcComponent, newComponent, kvp.Value.SrcFootPrintMapping);

                ComponentMapChanged = true;
            }
        }
    }
}
