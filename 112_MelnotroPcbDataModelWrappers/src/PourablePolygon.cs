namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	///  CPourablePolygon object interface.
	/// </summary>
	public class PourablePolygon : AbstractPolygon
	{
	/// <summary>
	///  Constructor method.
	/// </summary>
		public PourablePolygon()
			: base(false, false)
		{
			// The protected two-flag base constructor creates no implementation, so this
			// constructor must create it before any property call; Implementation is null until
			// then.
			InvokeCreateImplementation();
			// Initialisation runs only after the wrapper and native object are linked, so the
			// native side can already reach this wrapper.
			Implementation.InitAfterCreation();
		}	

	/// <summary>
	///  Constructor method.
	/// </summary>
		public PourablePolygon( PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive )
			: base(false, false)
		{
			InvokeCreateImplementation();
			// Same order as the parameterless constructor, but the native object is initialised
			// from the given data-model primitive instead of defaults.
			Implementation.InitAfterCreation( aDMPrimitive );
		}	

		/// <summary>
		/// Call this constructor only from CreateDefault method or derived classes.
		/// </summary>
		protected PourablePolygon( bool dummy1, bool dummy2 )
			: base(false, false)
		{}

		/// <summary>
		/// Needed for "factory".
		/// </summary>
		internal static PourablePolygon CreateDefault()
		{
		    // Returns a wrapper with no implementation attached; the caller has to attach one
		    // before any member that goes through Implementation is used.
		    return new PourablePolygon(false, false);
		}
        #region Property methods
		/// <summary>
		/// Get implementation for property InRepour
		/// </summary>
		private bool GetProperty_InRepour()
		{
			return Implementation.GetProperty_InRepour();
		}
		/// <summary>
		/// Set implementation for property InRepour
		/// </summary>
		private void SetProperty_InRepour( bool aValue )
		{
			Implementation.SetProperty_InRepour(aValue);
		}
		/// <summary>
		/// Get implementation for property PourIndex
		/// </summary>
		private int GetProperty_PourIndex()
		{
			return Implementation.GetProperty_PourIndex();
		}
		/// <summary>
		/// Set implementation for property PourIndex
		/// </summary>
		private void SetProperty_PourIndex( int aValue )
		{
			Implementation.SetProperty_PourIndex(aValue);
		}
		/// <summary>
		/// Get implementation for property AutoGenerateName
		/// </summary>
		private bool GetProperty_AutoGenerateName()
		{
			return Implementation.GetProperty_AutoGenerateName();
		}
		/// <summary>
		/// Set implementation for property AutoGenerateName
		/// </summary>
		private void SetProperty_AutoGenerateName( bool aValue )
		{
			Implementation.SetProperty_AutoGenerateName(aValue);
		}
		/// <summary>
		/// Get implementation for property Name
		/// </summary>
		private string GetProperty_Name()
		{
			return Implementation.GetProperty_Name();
		}
		/// <summary>
		/// Set implementation for property Name
		/// </summary>
		private void SetProperty_Name( string aValue )
		{
			Implementation.SetProperty_Name(aValue);
		}
		/// <summary>
		/// Get implementation for property InShelving
		/// </summary>
		private bool GetProperty_InShelving()
		{
			return Implementation.GetProperty_InShelving();
		}
		/// <summary>
		/// Set implementation for property InShelving
		/// </summary>
		private void SetProperty_InShelving( bool aValue )
		{
			Implementation.SetProperty_InShelving(aValue);
		}
		/// <summary>
		/// Get implementation for property UseTiling
		/// </summary>
		private bool GetProperty_UseTiling()
		{
			return Implementation.GetProperty_UseTiling();
		}
		/// <summary>
		/// Set implementation for property UseTiling
		/// </summary>
		private void SetProperty_UseTiling( bool aValue )
		{
			Implementation.SetProperty_UseTiling(aValue);
		}
		/// <summary>
		/// Get implementation for property PolygonPourInvalid
		/// </summary>
		private bool GetProperty_PolygonPourInvalid()
		{
			return Implementation.GetProperty_PolygonPourInvalid();
		}
		/// <summary>
		/// Set implementation for property PolygonPourInvalid
		/// </summary>
		private void SetProperty_PolygonPourInvalid( bool aValue )
		{
			Implementation.SetProperty_PolygonPourInvalid(aValue);
		}
		/// <summary>
		/// Get implementation for property FName
		/// </summary>
		private string GetProperty_FName()
		{
			return Implementation.GetProperty_FName();
		}
		/// <summary>
		/// Set implementation for property FName
		/// </summary>
		private void SetProperty_FName( string aValue )
		{
			Implementation.SetProperty_FName(aValue);
		}
		/// <summary>
		/// Get implementation for property ArcPourMode
		/// </summary>
		private bool GetProperty_ArcPourMode()
		{
			return Implementation.GetProperty_ArcPourMode();
		}
		/// <summary>
		/// Set implementation for property ArcPourMode
		/// </summary>
		private void SetProperty_ArcPourMode( bool aValue )
		{
			Implementation.SetProperty_ArcPourMode(aValue);
		}
		/// <summary>
		/// Get implementation for property AvoidObsticles
		/// </summary>
		private bool GetProperty_AvoidObsticles()
		{
			return Implementation.GetProperty_AvoidObsticles();
		}
		/// <summary>
		/// Set implementation for property AvoidObsticles
		/// </summary>
		private void SetProperty_AvoidObsticles( bool aValue )
		{
			Implementation.SetProperty_AvoidObsticles(aValue);
		}
		/// <summary>
		/// Get implementation for property PourOver
		/// </summary>
		private RT_PCB.TPolygonPourOver GetProperty_PourOver()
		{
			return Implementation.GetProperty_PourOver();
		}
		/// <summary>
		/// Set implementation for property PourOver
		/// </summary>
		private void SetProperty_PourOver( RT_PCB.TPolygonPourOver aValue )
		{
			Implementation.SetProperty_PourOver(aValue);
		}
		/// <summary>
		/// Get implementation for property NeckWidthThreshold
		/// </summary>
		private int GetProperty_NeckWidthThreshold()
		{
			return Implementation.GetProperty_NeckWidthThreshold();
		}
		/// <summary>
		/// Set implementation for property NeckWidthThreshold
		/// </summary>
		private void SetProperty_NeckWidthThreshold( int aValue )
		{
			Implementation.SetProperty_NeckWidthThreshold(aValue);
		}
		/// <summary>
		/// Get implementation for property NeckWidthFromRule
		/// </summary>
		private bool GetProperty_NeckWidthFromRule()
		{
			return Implementation.GetProperty_NeckWidthFromRule();
		}
		/// <summary>
		/// Set implementation for property NeckWidthFromRule
		/// </summary>
		private void SetProperty_NeckWidthFromRule( bool aValue )
		{
			Implementation.SetProperty_NeckWidthFromRule(aValue);
		}
		/// <summary>
		/// Get implementation for property RemoveIslandsByArea
		/// </summary>
		private bool GetProperty_RemoveIslandsByArea()
		{
			return Implementation.GetProperty_RemoveIslandsByArea();
		}
		/// <summary>
		/// Set implementation for property RemoveIslandsByArea
		/// </summary>
		private void SetProperty_RemoveIslandsByArea( bool aValue )
		{
			Implementation.SetProperty_RemoveIslandsByArea(aValue);
		}
		/// <summary>
		/// Get implementation for property RemoveNarrowNecks
		/// </summary>
		private bool GetProperty_RemoveNarrowNecks()
		{
			return Implementation.GetProperty_RemoveNarrowNecks();
		}
		/// <summary>
		/// Set implementation for property RemoveNarrowNecks
		/// </summary>
		private void SetProperty_RemoveNarrowNecks( bool aValue )
		{
			Implementation.SetProperty_RemoveNarrowNecks(aValue);
		}
		/// <summary>
		/// Get implementation for property IslandAreaThreshold
		/// </summary>
		private double GetProperty_IslandAreaThreshold()
		{
			return Implementation.GetProperty_IslandAreaThreshold();
		}
		/// <summary>
		/// Set implementation for property IslandAreaThreshold
		/// </summary>
		private void SetProperty_IslandAreaThreshold( double aValue )
		{
			Implementation.SetProperty_IslandAreaThreshold(aValue);
		}
		/// <summary>
		/// Get implementation for property ArcApproximation
		/// </summary>
		private int GetProperty_ArcApproximation()
		{
			return Implementation.GetProperty_ArcApproximation();
		}
		/// <summary>
		/// Set implementation for property ArcApproximation
		/// </summary>
		private void SetProperty_ArcApproximation( int aValue )
		{
			Implementation.SetProperty_ArcApproximation(aValue);
		}
		/// <summary>
		/// Get implementation for property RemoveDead
		/// </summary>
		private bool GetProperty_RemoveDead()
		{
			return Implementation.GetProperty_RemoveDead();
		}
		/// <summary>
		/// Set implementation for property RemoveDead
		/// </summary>
		private void SetProperty_RemoveDead( bool aValue )
		{
			Implementation.SetProperty_RemoveDead(aValue);
		}
		/// <summary>
		/// Get implementation for property OptimalVoidRotation
		/// </summary>
		private bool GetProperty_OptimalVoidRotation()
		{
			return Implementation.GetProperty_OptimalVoidRotation();
		}
		/// <summary>
		/// Set implementation for property OptimalVoidRotation
		/// </summary>
		private void SetProperty_OptimalVoidRotation( bool aValue )
		{
			Implementation.SetProperty_OptimalVoidRotation(aValue);
		}
		/// <summary>
		/// Get implementation for property ObeyPolygonCutout
		/// </summary>
		private bool GetProperty_ObeyPolygonCutout()
		{
			return Implementation.GetProperty_ObeyPolygonCutout();
		}
		/// <summary>
		/// Set implementation for property ObeyPolygonCutout
		/// </summary>
		private void SetProperty_ObeyPolygonCutout( bool aValue )
		{
			Implementation.SetProperty_ObeyPolygonCutout(aValue);
		}
		/// <summary>
		/// Get implementation for property DeadCopper
		/// </summary>
		private string GetProperty_DeadCopper()
		{
			return Implementation.GetProperty_DeadCopper();
		}
		/// <summary>
		/// Set implementation for property DeadCopper
		/// </summary>
		private void SetProperty_DeadCopper( string aValue )
		{
			Implementation.SetProperty_DeadCopper(aValue);
		}
		/// <summary>
		/// Get implementation for property DMPourablePolygon
		/// </summary>
		private PCBDataModel.Interfaces.PourablePolygon.IPCBDM_PourablePolygon GetProperty_DMPourablePolygon()
		{
			return Implementation.GetProperty_DMPourablePolygon();
		}
        #endregion
		/// <summary>
		/// Create implementation and return it.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
		    BaseImplementation_intf.IBaseImplementation tmpBaseImpl;
		    // Passing IntPtr.Zero asks the factory for a new native object rather than binding to
		    // an existing one.
		    tmpBaseImpl = NativeImplementationFactory.Instance.CreatePourablePolygonImplementation(System.IntPtr.Zero);
		    // The base field is set before SetManagedWrapper, so the Implementation cast already
		    // works if the native side calls back during linking.
		    implementation = tmpBaseImpl;
		    // Links the native object back to this wrapper so later lookups return this instance
		    // rather than a new wrapper.
		    implementation.SetManagedWrapper(this);
		    return tmpBaseImpl;
		}
		private bool GetProperty_FAutoGenerateNameDirect()
		{
			return Implementation.GetProperty_FAutoGenerateNameDirect();
		}
		private void SetProperty_FAutoGenerateNameDirect( bool value )
		{
			Implementation.SetProperty_FAutoGenerateNameDirect(value);
		}
		private bool GetProperty_FAutoNameInvalidateDirect()
		{
			return Implementation.GetProperty_FAutoNameInvalidateDirect();
		}
		private void SetProperty_FAutoNameInvalidateDirect( bool value )
		{
			Implementation.SetProperty_FAutoNameInvalidateDirect(value);
		}
		private string GetProperty_FAutoNameDirect()
		{
			return Implementation.GetProperty_FAutoNameDirect();
		}
		private void SetProperty_FAutoNameDirect( string value )
		{
			Implementation.SetProperty_FAutoNameDirect(value);
		}
		private bool GetProperty_FOptimalVoidRotationDirect()
		{
			return Implementation.GetProperty_FOptimalVoidRotationDirect();
		}
		private void SetProperty_FOptimalVoidRotationDirect( bool value )
		{
			Implementation.SetProperty_FOptimalVoidRotationDirect(value);
		}
		private bool GetProperty_FObeyPolygonCutoutDirect()
		{
			return Implementation.GetProperty_FObeyPolygonCutoutDirect();
		}
		private void SetProperty_FObeyPolygonCutoutDirect( bool value )
		{
			Implementation.SetProperty_FObeyPolygonCutoutDirect(value);
		}
		/// <summary>
		/// Coordinates are passed through unchanged as integers in the board's coordinate units.
		/// </summary>
		public bool GetState_UltraStrictHitTest( int hitX, int hitY )
		{
			return Implementation.GetState_UltraStrictHitTest(hitX, hitY);
		}
		public void RemovePouredRegions( )
		{
			Implementation.RemovePouredRegions();
		}
		public virtual void Rebuild( )
		{
			Implementation.Rebuild();
		}
		public void CopperPourValidate( )
		{
			Implementation.CopperPourValidate();
		}
		public void SetState_AutoNameInvalidate( )
		{
			Implementation.SetState_AutoNameInvalidate();
		}
		public void UpdateAutoName( )
		{
			Implementation.UpdateAutoName();
		}
		public string GetDefaultName( )
		{
			return Implementation.GetDefaultName();
		}
		public void ResetPolygonState( )
		{
			Implementation.ResetPolygonState();
		}
		/// <summary>
		/// Name and FName are separate native properties; setting one goes through a different
		/// native setter than the other.
		/// </summary>
		public string FName
		{
			get
			{
				return GetProperty_FName();
			}
			set
			{
				SetProperty_FName(value);
			}
		} 
		/// <summary>
		/// Read-only; there is no setter for the data-model object on this wrapper.
		/// </summary>
		public PCBDataModel.Interfaces.PourablePolygon.IPCBDM_PourablePolygon DMPourablePolygon
		{
			get
			{
				return GetProperty_DMPourablePolygon();
			}
		} 
		public bool UseTiling
		{
			get
			{
				return GetProperty_UseTiling();
			}
			set
			{
				SetProperty_UseTiling(value);
			}
		} 
		public int PourIndex
		{
			get
			{
				return GetProperty_PourIndex();
			}
			set
			{
				SetProperty_PourIndex(value);
			}
		} 
		public string Name
		{
			get
			{
				return GetProperty_Name();
			}
			set
			{
				SetProperty_Name(value);
			}
		} 
		public bool AutoGenerateName
		{
			get
			{
				return GetProperty_AutoGenerateName();
			}
			set
			{
				SetProperty_AutoGenerateName(value);
			}
		} 
		public bool InShelving
		{
			get
			{
				return GetProperty_InShelving();
			}
			set
			{
				SetProperty_InShelving(value);
			}
		} 
		public bool InRepour
		{
			get
			{
				return GetProperty_InRepour();
			}
			set
			{
				SetProperty_InRepour(value);
			}
		} 
		public bool AvoidObsticles
		{
			get
			{
				return GetProperty_AvoidObsticles();
			}
			set
			{
				SetProperty_AvoidObsticles(value);
			}
		} 
		public RT_PCB.TPolygonPourOver PourOver
		{
			get
			{
				return GetProperty_PourOver();
			}
			set
			{
				SetProperty_PourOver(value);
			}
		} 
		public bool ArcPourMode
		{
			get
			{
				return GetProperty_ArcPourMode();
			}
			set
			{
				SetProperty_ArcPourMode(value);
			}
		} 
		public bool PolygonPourInvalid
		{
			get
			{
				return GetProperty_PolygonPourInvalid();
			}
			set
			{
				SetProperty_PolygonPourInvalid(value);
			}
		} 
		public bool RemoveDead
		{
			get
			{
				return GetProperty_RemoveDead();
			}
			set
			{
				SetProperty_RemoveDead(value);
			}
		} 
		public bool RemoveIslandsByArea
		{
			get
			{
				return GetProperty_RemoveIslandsByArea();
			}
			set
			{
				SetProperty_RemoveIslandsByArea(value);
			}
		} 
		public double IslandAreaThreshold
		{
			get
			{
				return GetProperty_IslandAreaThreshold();
			}
			set
			{
				SetProperty_IslandAreaThreshold(value);
			}
		} 
		public bool RemoveNarrowNecks
		{
			get
			{
				return GetProperty_RemoveNarrowNecks();
			}
			set
			{
				SetProperty_RemoveNarrowNecks(value);
			}
		} 
		public int NeckWidthThreshold
		{
			get
			{
				return GetProperty_NeckWidthThreshold();
			}
			set
			{
				SetProperty_NeckWidthThreshold(value);
			}
		} 
		public bool NeckWidthFromRule
		{
			get
			{
				return GetProperty_NeckWidthFromRule();
			}
			set
			{
				SetProperty_NeckWidthFromRule(value);
			}
		} 
		public int ArcApproximation
		{
			get
			{
				return GetProperty_ArcApproximation();
			}
			set
			{
				SetProperty_ArcApproximation(value);
			}
		} 
		public bool OptimalVoidRotation
		{
			get
			{
				return GetProperty_OptimalVoidRotation();
			}
			set
			{
				SetProperty_OptimalVoidRotation(value);
			}
		} 
		public bool ObeyPolygonCutout
		{
			get
			{
				return GetProperty_ObeyPolygonCutout();
			}
			set
			{
				SetProperty_ObeyPolygonCutout(value);
			}
		} 
		public string DeadCopper
		{
			get
			{
				return GetProperty_DeadCopper();
			}
			set
			{
				SetProperty_DeadCopper(value);
			}
		} 
		/// <summary>
		/// The Direct properties call their own native accessors, separate from the
		/// AutoGenerateName, OptimalVoidRotation and ObeyPolygonCutout accessors.
		/// </summary>
		public bool FAutoGenerateNameDirect
		{
			get
			{
				return GetProperty_FAutoGenerateNameDirect();
			}
			set
			{
				SetProperty_FAutoGenerateNameDirect(value);
			}
		} 
		public bool FAutoNameInvalidateDirect
		{
			get
			{
				return GetProperty_FAutoNameInvalidateDirect();
			}
			set
			{
				SetProperty_FAutoNameInvalidateDirect(value);
			}
		} 
		public string FAutoNameDirect
		{
			get
			{
				return GetProperty_FAutoNameDirect();
			}
			set
			{
				SetProperty_FAutoNameDirect(value);
			}
		} 
		public bool FOptimalVoidRotationDirect
		{
			get
			{
				return GetProperty_FOptimalVoidRotationDirect();
			}
			set
			{
				SetProperty_FOptimalVoidRotationDirect(value);
			}
		} 
		public bool FObeyPolygonCutoutDirect
		{
			get
			{
				return GetProperty_FObeyPolygonCutoutDirect();
			}
			set
			{
				SetProperty_FObeyPolygonCutoutDirect(value);
			}
		} 

		/// <summary>
		/// Return type-casted implementation instance.
		/// </summary>
		internal Polyobj_intf.IPourablePolygonImplementation Implementation
		{
		    // The cast throws InvalidCastException if the stored implementation is not a pourable
		    // polygon implementation, and returns null before one is created.
		    get
		    {
				return (Polyobj_intf.IPourablePolygonImplementation)implementation;
		    }
		}

	}
}
