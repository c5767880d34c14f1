/*
 * Manages per-layer positive solder masks through a native manager: it looks up the mask for a
 * layer, keeps an enable flag per layer, handles invalidation, holds the top and bottom mask
 * objects with their proxy counts, and passes through a raw proxy table pointer. The class
 * explicitly implements its own nested indexer interfaces and returns itself through the
 * PositiveMask and MaskEnabled properties, so callers index by layer with manager.PositiveMask[l]
 * or manager.MaskEnabled[l] = true. Per-layer values and properties are read from or written to
 * the native object on each access.
 */
using BaseImplementation_intf;
using PositiveSolderMask_intf;
using Datalib0_intf;
using RT_PCB;
using Workspace_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PositiveMaskManager : BaseWrapper, PositiveMaskManager._PositiveMask, PositiveMaskManager._MaskEnabled
    {
        /// <summary>
        /// A null board reaches InitAfterCreation as null; the parameterless constructor below
        /// creates the native object without this step.
        /// </summary>
        public PositiveMaskManager(Primitive aBoard): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aBoard?.Implementation);
            return;
        }

        public PositiveMaskManager(): base(false, false)
        {
            InvokeCreateImplementation();
            return;
        }

        protected PositiveMaskManager(bool dummy1, bool dummy2): base(false, false)
        {
            return;
        }

        internal static PositiveMaskManager CreateDefault()
        {
            return new PositiveMaskManager(false, false);
        }

        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreatePositiveMaskManagerImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// The protected raw accessors return native types unwrapped, an untyped object for the
        /// proxy and an IPCB_Group for the mask. The public GetMaskProxy and GetPositiveMask return
        /// wrappers instead.
        /// </summary>
        protected object GetIMaskProxy(TV7_LayerWrapper l)
        {
            return Implementation.GetIMaskProxy(l);
        }

        protected IPCB_Group GetIPositiveMask(TV7_LayerWrapper l)
        {
            return Implementation.GetIPositiveMask(l);
        }

        public PositiveMask GetPositiveMask(TV7_LayerWrapper l)
        {
            return BaseWrapper.GetManagedWrapper<PositiveMask>(Implementation.GetPositiveMask(l));
        }

        public bool GetMaskEnabled(TV7_LayerWrapper l)
        {
            return Implementation.GetMaskEnabled(l);
        }

        /// <summary>
        /// This is the per-layer flag that the MaskEnabled indexer setter also writes.
        /// </summary>
        public void SetMaskEnabled(TV7_LayerWrapper l, bool value)
        {
            Implementation.SetMaskEnabled(l, value);
        }

        public void Invalidate(TV7_LayerWrapper l)
        {
            Implementation.Invalidate(l);
        }

        public PositiveMaskProxy GetMaskProxy(TV7_LayerWrapper l)
        {
            return BaseWrapper.GetManagedWrapper<PositiveMaskProxy>(Implementation.GetMaskProxy(l));
        }

        /// <summary>
        /// There are two separate graphical invalidations, one for the primitives affecting the
        /// mask and one for the mask on layer l; neither calls Invalidate.
        /// </summary>
        public void GraphicallyInvalidate_PrimitivesAffectingMask(TV7_LayerWrapper l)
        {
            Implementation.GraphicallyInvalidate_PrimitivesAffectingMask(l);
        }

        public void GraphicallyInvalidate_Mask(TV7_LayerWrapper l)
        {
            Implementation.GraphicallyInvalidate_Mask(l);
        }

        /// <summary>
        /// The top and bottom proxy counts are plain integers passed straight through; no range or
        /// sign check is made here.
        /// </summary>
        public int GetPositiveTopMaskProxyCount()
        {
            return Implementation.GetPositiveTopMaskProxyCount();
        }

        public void SetPositiveTopMaskProxyCount(int aInteger)
        {
            Implementation.SetPositiveTopMaskProxyCount(aInteger);
        }

        public int GetPositiveBottomMaskProxyCount()
        {
            return Implementation.GetPositiveBottomMaskProxyCount();
        }

        public void SetPositiveBottomMaskProxyCount(int aInteger)
        {
            Implementation.SetPositiveBottomMaskProxyCount(aInteger);
        }

        public PositiveMask GetPositiveBottomSolderMask()
        {
            return BaseWrapper.GetManagedWrapper<PositiveMask>(Implementation.GetPositiveBottomSolderMask());
        }

        public void SetPositiveBottomSolderMask(PositiveMask aPositiveMask)
        {
            Implementation.SetPositiveBottomSolderMask(aPositiveMask?.Implementation);
        }

        public PositiveMask GetPositiveTopSolderMask()
        {
            return BaseWrapper.GetManagedWrapper<PositiveMask>(Implementation.GetPositiveTopSolderMask());
        }

        public void SetPositiveTopSolderMask(PositiveMask aPositiveMask)
        {
            Implementation.SetPositiveTopSolderMask(aPositiveMask?.Implementation);
        }

        /// <summary>
        /// The proxy table is a raw pointer handed through unchanged in both directions; this
        /// wrapper neither dereferences nor frees it.
        /// </summary>
        public System.IntPtr GetProxyTable()
        {
            return Implementation.GetProxyTable();
        }

        public void SetProxyTable(System.IntPtr aPointerBucketList)
        {
            Implementation.SetProxyTable(aPointerBucketList);
        }

        /// <summary>
        /// Returns this object typed as _PositiveMask. Because the indexer below is implemented
        /// explicitly, it can be reached only through this property or a cast.
        /// </summary>
        public PositiveMaskManager._PositiveMask PositiveMask
        {
            get { return this; }
        }

        PositiveMask PositiveMaskManager._PositiveMask.this[TV7_LayerWrapper l]
        {
            get { return GetPositiveMask(l); }
        }

        /// <summary>
        /// Same pattern for the enable flags: manager.MaskEnabled[l] reads through GetMaskEnabled,
        /// and assignment goes through SetMaskEnabled.
        /// </summary>
        public PositiveMaskManager._MaskEnabled MaskEnabled
        {
            get { return this; }
        }

        bool PositiveMaskManager._MaskEnabled.this[TV7_LayerWrapper l]
        {
            get { return GetMaskEnabled(l); }
            set { SetMaskEnabled(l, value); }
        }

        public int PositiveTopMaskProxyCount
        {
            get { return GetPositiveTopMaskProxyCount(); }
            set { SetPositiveTopMaskProxyCount(value); }
        }

        public int PositiveBottomMaskProxyCount
        {
            get { return GetPositiveBottomMaskProxyCount(); }
            set { SetPositiveBottomMaskProxyCount(value); }
        }

        /// <summary>
        /// Setting a top or bottom solder mask passes the wrapper's implementation, so assigning
        /// null sends a null implementation to native code.
        /// </summary>
        public PositiveMask PositiveTopSolderMask
        {
            get { return GetPositiveTopSolderMask(); }
            set { SetPositiveTopSolderMask(value); }
        }

        public PositiveMask PositiveBottomSolderMask
        {
            get { return GetPositiveBottomSolderMask(); }
            set { SetPositiveBottomSolderMask(value); }
        }

        public System.IntPtr ProxyTable
        {
            get { return GetProxyTable(); }
            set { SetProxyTable(value); }
        }

        internal IPositiveMaskManagerImplementation Implementation
        {
            get { return (IPositiveMaskManagerImplementation)implementation; }
        }

        /// <summary>
        /// Gives the MaskEnabled property an indexable type that supports both get and set.
        /// </summary>
        public interface _MaskEnabled
        {
             bool this[TV7_LayerWrapper l]
             {
                get;
                set;
            }

        }

        /// <summary>
        /// Read-only indexer type for the PositiveMask property; masks have no per-layer setter.
        /// </summary>
        public interface _PositiveMask
        {
             PositiveMask this[TV7_LayerWrapper l]
             {
                get;
            }

        }
    }
}
