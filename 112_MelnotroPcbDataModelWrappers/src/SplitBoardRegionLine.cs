using System.Linq;
using BoardOutlineObj_intf;


namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Wrapper for a split line between board regions. All state lives in the native implementation
    /// that this class creates.
    /// </summary>
    public class SplitBoardRegionLine : SplitPolyLineAbstract
    {
		/// <summary>
        /// <para>This constructor automatically creates a wrapped ISplitBoardRegionLineImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the ISplitBoardRegionLineImplementation.InitAfterCreation_ISplitBoardRegionLineImplementation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public SplitBoardRegionLine(Primitive aPrimitive) : base(false, false)
        {
            // Create first, then initialise. The Init call reads Implementation, which is only
            // valid after creation.
            InvokeCreateImplementation();
			// A null aPrimitive is passed on as a null implementation instead of throwing here.
			Implementation.InitAfterCreation_ISplitBoardRegionLineImplementation(aPrimitive?.Implementation);
		}
		
		/// <summary>
        /// <para>This constructor automatically creates a wrapped ISplitBoardRegionLineImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the ISplitBoardRegionLineImplementation.InitAfterCreation_ISplitBoardRegionLineImplementation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public SplitBoardRegionLine(PCBDataModel.Interfaces.SplitLines.IPCBDM_SplitBoardRegionLine aDMSplitBoardRegionLine) : base(false, false)
        {
            // The wrapper is bound to an existing data-model split line instead of copying values
            // from a primitive.
            InvokeCreateImplementation();
			Implementation.InitAfterCreation_ISplitBoardRegionLineImplementation(aDMSplitBoardRegionLine);
		}
		
		/// <summary>
        /// <para>This constructor automatically creates a wrapped ISplitBoardRegionLineImplementation and also sets the managed wrapper's reference.</para> 
        /// <para>After the managed and the implementation classes are created the ISplitBoardRegionLineImplementation.InitAfterCreation method is called to initialize the stuffs that could not be done 
        /// in constructors because virtual functions were involved. (If this would not be called for example calling the property getters used to get zero or other 
        /// meaningless values in constructor instead of calling the overridden implementations.)</para>
        /// </summary>         
		public SplitBoardRegionLine() : base(false, false)
        {
            // This creates a line with the implementation's default state.
            InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}
		
		/// <summary>Protected constructor to call from wrapper's constructor. Variable dummy... are only there to create unique constructor if compiler tries to create one automatically.</summary>
		protected SplitBoardRegionLine(bool dummy1, bool dummy2) : base(false, false)
        {
		}
		
		/// <summary>
		/// This uses the protected constructor, so no implementation is created. Implementation
		/// stays null until one is assigned.
		/// </summary>
		internal static SplitBoardRegionLine CreateDefault()
		{
			return new SplitBoardRegionLine(false, false);
		}
		
		/// <summary>
		/// Private setter with no public caller in this class. From and to points reach the native
		/// side only through the implementation.
		/// </summary>
		private void SetState_FromToPoints(RT_PCB.TCoordPointWrapper aFromPoint, RT_PCB.TCoordPointWrapper aToPoint)
		{
			Implementation.SetState_FromToPoints(aFromPoint, aToPoint);
		}
		
		private PCBDataModel.Interfaces.SplitLines.IPCBDM_SplitBoardRegionLine GetProperty_DMSplitBoardRegionLine()
		{
			return Implementation.GetProperty_DMSplitBoardRegionLine();
		}
		
		private bool GetProperty_Hidden()
		{
			return Implementation.GetProperty_Hidden();
		}
		
		private void SetProperty_Hidden(bool aValue)
		{
			Implementation.SetProperty_Hidden(aValue);
		}
		
		/// <summary>
		/// IntPtr.Zero asks the factory for a new native object instead of wrapping an existing
		/// one. Registering this wrapper lets GetManagedWrapper map the native object back to this
		/// instance.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateSplitBoardRegionLineImplementation(System.IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		
		/// <summary>
		/// This is virtual so that subclasses can override it. The value is read from the
		/// implementation on every call and is not cached.
		/// </summary>
		public virtual RT_PCB.TCoordPointWrapper GetState_FromPoint()
		{
			return Implementation.GetState_FromPoint();
		}
		
		public virtual RT_PCB.TCoordPointWrapper GetState_ToPoint()
		{
			return Implementation.GetState_ToPoint();
		}
		
		public PCBDataModel.Interfaces.SplitLines.IPCBDM_SplitBoardRegionLine DMSplitBoardRegionLine
		{
			get { return GetProperty_DMSplitBoardRegionLine(); }
		}
		
		/// <summary>
		/// Each get and set goes straight through to the native implementation. The wrapper holds
		/// no copy of the value.
		/// </summary>
		public bool Hidden
		{
			get { return GetProperty_Hidden(); }
			set { SetProperty_Hidden(value); }
		}

		/// <summary>
		/// This narrows the base property. It throws InvalidCastException if the stored
		/// implementation is not a split-line implementation.
		/// </summary>
		internal new ISplitBoardRegionLineImplementation Implementation
		{
			get
			{				
				// cast base class' attribute to current interface
				return (ISplitBoardRegionLineImplementation)base.implementation;
			}
		}
	}
	
}
