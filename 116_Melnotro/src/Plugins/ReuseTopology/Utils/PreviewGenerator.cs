/*
 * Builds a preview bitmap of a replicated fragment on a separate preview board, spreading the work
 * over repeated calls of a tick handler so that each call does a bounded amount. Init records the
 * placement parameters and options, then gathers the source component mappings and the filtered
 * routed and unrouted primitives, grouped by union index. Start and Stop run a DispatcherTimer.
 * Each GenerateTimerTick call processes one batch of 32 taken from the component mappings, then
 * from the union groups, then from the single primitives. Once all three are exhausted it renders
 * the board, stores the bitmap in GeneratedPreview, raises PreviewGenerated and calls Stop.
 */
using System.Linq;
using Melnotro.Plugins.ReuseTopology.PcbFootprints;
using Melnotro.Plugins.ReuseTopology.PcbFragments;
using RT_Basic;
using RT_PCB;
using System.Collections.Generic;
using System.Drawing;
using ORMapping;
using PCB;
using PCBInterfaces;
using rt_basic;
using rt_graphinterfaces;
using Graphics = System.Drawing.Graphics;
using Size = System.Drawing.Size;
using System;
using System.Windows.Threading;
using GraphicalInterface;

namespace Melnotro.Plugins.ReuseTopology.Utils
{
    public class PreviewGenerator 
    {
        /// <summary>
        /// Board area color used while the preview is rendered.
        /// </summary>
        private const uint PreviewBackgroundColor = 0x222222;

        /// <summary>
        /// Gets the rendered preview of the desired board selection
        /// </summary>
        public Bitmap GeneratedPreview { get; protected set; }

        /// <summary>
        /// Indicates the preview has been generated and can be shown to the user
        /// </summary>
        public event EventHandler<Bitmap> PreviewGenerated;

        private PcbFragmentMapping pcbFragmentMapping;
        private ReplicationOptions options;
        private PcbPlacementParams placementParams;
        private IPCB_Board previewBoard;
        private Size size;
        private TObjectId[] objTypes;
        private DispatcherTimer timer;

        private List<PcbComponentMapping> components;
        private List<IPCB_Primitive> primitives;
        /// <summary>
        /// Routed and unrouted primitives grouped by union index, consumed by the union phase
        /// before the single-primitive phase.
        /// </summary>
        private List<IGrouping<int, IPCB_Primitive>> primitivesByUnion;
        /// <summary>
        /// New union objects on the preview board, keyed by their union index.
        /// ProcessSmartUnionBatch fills this and ProcessPrimitivesBatch reads it, so the union
        /// phase has to run first.
        /// </summary>
        private Dictionary<int, IPCB_SmartUnionObject> unions;

        private const int BatchSize = 32;
        private const int TimerFrequency = 150;
        /// <summary>
        /// Next unprocessed position in each list, advanced by BatchSize per tick and reset to zero
        /// by Stop.
        /// </summary>
        private int currentComponentsIndex;
        private int currentPrimitivesIndex;
        private int currentUnionsIndex;

        public void Start()
        {
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
            // Resetting the indexes means a later Start begins again from the first batch of each
            // list.
            currentComponentsIndex = 0;
            currentPrimitivesIndex = 0;
            currentUnionsIndex = 0;

        }
        public void Init(
           PcbFragmentMapping pcbFragmentMapping,
            PcbPlacementParams placementParams,
            ReplicationOptions options,
            IPCB_Board previewBoard,
            Size size)
        {
            this.placementParams = placementParams;
            this.previewBoard = previewBoard;
            this.pcbFragmentMapping = pcbFragmentMapping;
            this.size = size;
            this.options = options;

            // Component mappings are queued only when placement copying is requested. The tick
            // handler skips the component phase while the list is null or empty.
            if (options.HasFlag(ReplicationOptions.CopyComponentPlacement))
            {
                components = pcbFragmentMapping.SrcComponentMappings.Values.ToList();
            }

            var routedPrimList = new List<IPCB_Primitive>();
            var unroutedPrimList = new List<IPCB_Primitive>();

            var routedPrimsByUnion = new List<IGrouping<int, IPCB_Primitive>>();
            var unroutedPrimsByUnion = new List<IGrouping<int, IPCB_Primitive>>();

            if (options.HasFlag(ReplicationOptions.CopyRoutedNets) && pcbFragmentMapping.SrcFragment.RoutedPrims != null)
            {
                // Grouping by net and flattening again puts the primitives of one net next to each
                // other. The filters then keep only the listed object types outside components and
                // polygons, and the final GroupBy splits them by union index.
                routedPrimsByUnion = pcbFragmentMapping
                        .SrcFragment
                        .RoutedPrims
                        .GroupBy(x => x.GetState_Net())
                        .SelectMany(x => x.AsEnumerable())
                        .Where(x => objTypes.Contains(x.GetState_ObjectID()))
                        .Where(x => !x.GetState_InComponent() && !x.GetState_InPolygon())
                        .GroupBy(x => x.GetState_UnionIndex())
                        .ToList();

                routedPrimList = routedPrimsByUnion.SelectMany(x => x.AsEnumerable()).ToList();
            }

            if (options.HasFlag(ReplicationOptions.CopyUnroutedObjects) && pcbFragmentMapping.SrcFragment.UnroutedPrims != null)
            {
                unroutedPrimsByUnion = pcbFragmentMapping.SrcFragment.UnroutedPrims.GroupBy(x => x.GetState_Net())
                    .SelectMany(x => x.AsEnumerable())
                    .Where(x => objTypes.Contains(x.GetState_ObjectID()))
                    .Where(x => !x.GetState_InComponent() && !x.GetState_InPolygon())
                    .GroupBy(x => x.GetState_UnionIndex())
                    .ToList();
                unroutedPrimList = unroutedPrimsByUnion.SelectMany(x => x.AsEnumerable()).ToList();
            }

            // Union drops primitives present in both lists. The group lists are combined the same
            // way, but separately built groups are distinct objects, so a union index present in
            // both lists stays as two groups.
            primitives = routedPrimList.Union(unroutedPrimList).ToList();
            primitivesByUnion = routedPrimsByUnion.Union(unroutedPrimsByUnion).ToList();
        }


        private void GenerateTimerTick(object sender, EventArgs e)
        {
            if (previewBoard == null)
                return;

            // Only one phase runs per tick. With 70 components the component phase covers 0-31,
            // 32-63 and 64-69 on three ticks; the index then reaches 96 and later ticks move on to
            // the union phase.
            if (components != null && components.Any() && currentComponentsIndex < components.Count)
            {
                ProcessComponentsBatch(components, currentComponentsIndex, BatchSize);
                currentComponentsIndex += BatchSize;
            }
            else
            if (primitivesByUnion != null && primitivesByUnion.Any() && currentUnionsIndex < primitivesByUnion.Count)
            {
                ProcessSmartUnionBatch(primitivesByUnion, currentUnionsIndex, BatchSize);
                currentUnionsIndex += BatchSize;
            }
            else
            if (primitives != null && primitives.Any() && currentPrimitivesIndex < primitives.Count)
            {
                ProcessPrimitivesBatch(primitives, currentPrimitivesIndex, BatchSize);
                currentPrimitivesIndex += BatchSize;
            }
            else
            {
                // Reached once all three lists are exhausted or empty; Stop then halts the timer
                // and resets the indexes.
                GeneratedPreview = RenderPcbPreview(previewBoard, size);
                PreviewGenerated?.Invoke(this, GeneratedPreview);
                Stop();
            }
        }
        private void ProcessComponentsBatch(List<PcbComponentMapping> mapping, int index, int batchSize)
        {
            for (var i = index; i < Math.Min(mapping.Count, index + batchSize); ++i)
            {
                var mps = mapping[i];
                var src = mps.SrcComponent.Primitive;
                // Nets are cleared on the destination replica so the preview component carries no
                // net assignments before the source layout is applied to it.
                var dst = mps.DstComponent.Primitive.ReplicateWithChildren() as IPCB_Component;
                ClearNetInComponent(dst);
                var comp = src.ReplicateWithChildren();

                try
                {
                    // The source replica is flipped or rotated per the placement parameters, and
                    // its layout is then applied onto the destination replica, shifted by the
                    // placement offset. The finally block destroys the source replica even when
                    // either call throws.
                    PcbFragmentUtils.FlipAndRotatePrimitiveIfNecessary(comp, placementParams);
                    PcbFragmentUtils.ApplyComponentTopology(placementParams.OffsetX, placementParams.OffsetY, options, comp as IPCB_Component, dst);
                }
                finally
                {
                    GlobalVars.PCBServer.DestroyPCBObject(ref comp);
                }
                // Sizes are updated after the layout changes and before the component is added to
                // the preview board.
                dst.FastSetState_XSizeYSize();
                previewBoard.AddPCBObject(dst);
            }
        }

        private void ProcessPrimitivesBatch(List<IPCB_Primitive> primitives, int index, int batchSize)
        {
            for (var i = index; i < Math.Min(primitives.Count, index + batchSize); ++i)
            {
                var primitive = primitives[i];
                var newPrim = (primitive as IPCB_Primitive3).Replicate_FullCopy();

                // Flip or rotation comes before the offset move, and the net is cleared so the
                // preview object has no connectivity.
                PcbFragmentUtils.FlipAndRotatePrimitiveIfNecessary(newPrim, placementParams);
                newPrim.MoveByXY(placementParams.OffsetX, placementParams.OffsetY);
                newPrim.SetState_Net(null);
                (newPrim as IPCB_Primitive3).SetState_XSizeYSize();

                // The lookup uses the source primitive's union index. When a matching new union is
                // found, the copy is registered with it and given its index; otherwise the copy is
                // added ungrouped.
                if (unions.TryGetValue(primitive.GetState_UnionIndex(), out var newUnion))
                {
                    newUnion.RegisterWithGroupWarehouse(newPrim);
                    newPrim.SetState_UnionIndex(newUnion.GetState_UnionIndex());
                }
                previewBoard.AddPCBObject(newPrim);
            }
        }

        private void ProcessSmartUnionBatch(List<IGrouping<int, IPCB_Primitive>> primitivesByUnion, int index, int batchSize)
        {
            for (int i = index; i < Math.Min(primitivesByUnion.Count, index + batchSize); ++i)
            {
                var union = primitivesByUnion[i];
                // A null result skips the group. The ContainsKey check keeps a union whose index
                // is already recorded from being recorded or added to the board again.
                var newUnion = PcbFragmentUtils.GetOrCreateTargetUnion(previewBoard, union.AsEnumerable());
                if (newUnion != null)
                {
                    PcbFragmentUtils.FlipAndRotatePrimitiveIfNecessary(newUnion, placementParams);
                    newUnion.MoveByXY(placementParams.OffsetX, placementParams.OffsetY);
                    newUnion.SetState_Net(null);
                    (newUnion as IPCB_Primitive3).SetState_XSizeYSize();

				    if (!unions.ContainsKey(newUnion.GetState_UnionIndex()))
				    {
					    unions.Add(newUnion.GetState_UnionIndex(), newUnion);
					    previewBoard.AddPCBObject(newUnion);
				    }
                }
            }
        }

        private void ClearNetInComponent(IPCB_Component comp)
        {
            using (var iter = comp.GetIterator())
            {
                foreach (var prim in iter)
                {
                    prim.SetState_Net(null);
                }
            }
        }

        private Size CalculateImageSize(Size sourceSize, Size newSize)
        {
            // Shrinks one side of newSize to match the source aspect ratio. Source 1600x900 into
            // 400x400 gives diff 400-711=-311 and height 400+round(-311/1.778)=225, so 400x225.
            // Source 900x1600 gives diff 175 and a result of 225x400.
            var result = new Size(newSize.Width, newSize.Height);

            var imageRatio = 1.0 * sourceSize.Width / sourceSize.Height;
            var diff = result.Width - (int)Math.Round(imageRatio * result.Height);
            if (diff < 0)
            {
                result.Height += (int)Math.Round(1.0 * diff / imageRatio);
            }
            else if (diff > 0)
            {
                result.Width -= diff;
            }

            return result;
        }
        private Bitmap RenderPcbPreview(IPCB_Board board, Size size)
        {
            var sysOptions = GlobalVars.PCBServer.GetState_SystemOptions();
            var oldClr = sysOptions.GetState_BoardAreaColor();
            try
            {
                // The color change is undone in the outer finally, even when rendering throws.
                sysOptions.SetState_BoardAreaColor(PreviewBackgroundColor);
                var view = board.GetState_MainGraphicalView();
                (view as IPCBGraphicalViewInterface).ZoomAll(true);
                view.GetState_WindowSize(out int width, out int height);
                var backSize = CalculateImageSize(new Size(width, height), size);
                TRect rect = new TRect { Left = 0, Top = 0, Right = backSize.Width, Bottom = backSize.Height };
                var result = new Bitmap(backSize.Width, backSize.Height);
                var graphics = Graphics.FromImage(result);
                // The HDC is released in finally even if RenderToDC throws. The same rectangle is
                // passed as both rectangle arguments, along with its width and height.
                var dc = graphics.GetHdc();
                try
                {
                    view.RenderToDC(dc, rect.Right - rect.Left, rect.Bottom - rect.Top, rect, rect);
                }
                finally
                {
                    graphics.ReleaseHdc(dc);
                }
                return result;
            }
            finally
            {
                sysOptions.SetState_BoardAreaColor(oldClr);
            }
        }
    }
}
