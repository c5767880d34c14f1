namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	///  CSignalLayerPolygon object interface.
	/// </summary>
	public class SignalLayerPolygon : PourablePolygon
	{
	/// <summary>
	///  Constructor method.
	/// </summary>
		public SignalLayerPolygon()
			: base(false, false)
		{
			// Each subclass constructor calls the protected base constructor, so only the most
			// derived class creates an implementation, and CreateImplementation is the override
			// for this type.
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}	

	/// <summary>
	///  Constructor method.
	/// </summary>
		public SignalLayerPolygon( PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive )
			: base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation( aDMPrimitive );
		}	

		/// <summary>
		/// Call this constructor only from CreateDefault method or derived classes.
		/// </summary>
		protected SignalLayerPolygon( bool dummy1, bool dummy2 )
			: base(false, false)
		{}

		/// <summary>
		/// Needed for "factory".
		/// </summary>
		internal static SignalLayerPolygon CreateDefault()
		{
		    return new SignalLayerPolygon(false, false);
		}
        #region Property methods
		/// <summary>
		/// Get implementation for property Shelved
		/// </summary>
		private bool GetProperty_Shelved()
		{
			return Implementation.GetProperty_Shelved();
		}
		/// <summary>
		/// Set implementation for property Shelved
		/// </summary>
		private void SetProperty_Shelved( bool aValue )
		{
			Implementation.SetProperty_Shelved(aValue);
		}
		/// <summary>
		/// Get implementation for property ClipAcuteCorners
		/// </summary>
		private bool GetProperty_ClipAcuteCorners()
		{
			return Implementation.GetProperty_ClipAcuteCorners();
		}
		/// <summary>
		/// Set implementation for property ClipAcuteCorners
		/// </summary>
		private void SetProperty_ClipAcuteCorners( bool aValue )
		{
			Implementation.SetProperty_ClipAcuteCorners(aValue);
		}
		/// <summary>
		/// Get implementation for property DrawDeadCopper
		/// </summary>
		private bool GetProperty_DrawDeadCopper()
		{
			return Implementation.GetProperty_DrawDeadCopper();
		}
		/// <summary>
		/// Set implementation for property DrawDeadCopper
		/// </summary>
		private void SetProperty_DrawDeadCopper( bool aValue )
		{
			Implementation.SetProperty_DrawDeadCopper(aValue);
		}
		/// <summary>
		/// Get implementation for property DrawRemovedIslands
		/// </summary>
		private bool GetProperty_DrawRemovedIslands()
		{
			return Implementation.GetProperty_DrawRemovedIslands();
		}
		/// <summary>
		/// Set implementation for property DrawRemovedIslands
		/// </summary>
		private void SetProperty_DrawRemovedIslands( bool aValue )
		{
			Implementation.SetProperty_DrawRemovedIslands(aValue);
		}
		/// <summary>
		/// Get implementation for property DrawRemovedNecks
		/// </summary>
		private bool GetProperty_DrawRemovedNecks()
		{
			return Implementation.GetProperty_DrawRemovedNecks();
		}
		/// <summary>
		/// Set implementation for property DrawRemovedNecks
		/// </summary>
		private void SetProperty_DrawRemovedNecks( bool aValue )
		{
			Implementation.SetProperty_DrawRemovedNecks(aValue);
		}
		/// <summary>
		/// Get implementation for property ExpandOutline
		/// </summary>
		private bool GetProperty_ExpandOutline()
		{
			return Implementation.GetProperty_ExpandOutline();
		}
		/// <summary>
		/// Set implementation for property ExpandOutline
		/// </summary>
		private void SetProperty_ExpandOutline( bool aValue )
		{
			Implementation.SetProperty_ExpandOutline(aValue);
		}
		/// <summary>
		/// Get implementation for property IgnoreViolations
		/// </summary>
		private bool GetProperty_IgnoreViolations()
		{
			return Implementation.GetProperty_IgnoreViolations();
		}
		/// <summary>
		/// Set implementation for property IgnoreViolations
		/// </summary>
		private void SetProperty_IgnoreViolations( bool aValue )
		{
			Implementation.SetProperty_IgnoreViolations(aValue);
		}
		/// <summary>
		/// Get implementation for property MitreCorners
		/// </summary>
		private bool GetProperty_MitreCorners()
		{
			return Implementation.GetProperty_MitreCorners();
		}
		/// <summary>
		/// Set implementation for property MitreCorners
		/// </summary>
		private void SetProperty_MitreCorners( bool aValue )
		{
			Implementation.SetProperty_MitreCorners(aValue);
		}
		/// <summary>
		/// Get implementation for property RestoreLayer
		/// </summary>
		private RT_PCB.TV7_LayerWrapper GetProperty_RestoreLayer()
		{
			return Implementation.GetProperty_RestoreLayer();
		}
		/// <summary>
		/// Set implementation for property RestoreLayer
		/// </summary>
		private void SetProperty_RestoreLayer( RT_PCB.TV7_LayerWrapper aValue )
		{
			Implementation.SetProperty_RestoreLayer(aValue);
		}
		/// <summary>
		/// Get implementation for property RestoreNet
		/// </summary>
		private string GetProperty_RestoreNet()
		{
			return Implementation.GetProperty_RestoreNet();
		}
		/// <summary>
		/// Set implementation for property RestoreNet
		/// </summary>
		private void SetProperty_RestoreNet( string aValue )
		{
			Implementation.SetProperty_RestoreNet(aValue);
		}
		/// <summary>
		/// Get implementation for property BorderWidth
		/// </summary>
		private int GetProperty_BorderWidth()
		{
			return Implementation.GetProperty_BorderWidth();
		}
		/// <summary>
		/// Set implementation for property BorderWidth
		/// </summary>
		private void SetProperty_BorderWidth( int aValue )
		{
			Implementation.SetProperty_BorderWidth(aValue);
		}
		/// <summary>
		/// Get implementation for property Grid
		/// </summary>
		private int GetProperty_Grid()
		{
			return Implementation.GetProperty_Grid();
		}
		/// <summary>
		/// Set implementation for property Grid
		/// </summary>
		private void SetProperty_Grid( int aValue )
		{
			Implementation.SetProperty_Grid(aValue);
		}
		/// <summary>
		/// Get implementation for property MinTrack
		/// </summary>
		private int GetProperty_MinTrack()
		{
			return Implementation.GetProperty_MinTrack();
		}
		/// <summary>
		/// Set implementation for property MinTrack
		/// </summary>
		private void SetProperty_MinTrack( int aValue )
		{
			Implementation.SetProperty_MinTrack(aValue);
		}
		/// <summary>
		/// Get implementation for property PolyHatchStyle
		/// </summary>
		private RT_PCB.TPolyHatchStyle GetProperty_PolyHatchStyle()
		{
			return Implementation.GetProperty_PolyHatchStyle();
		}
		/// <summary>
		/// Set implementation for property PolyHatchStyle
		/// </summary>
		private void SetProperty_PolyHatchStyle( RT_PCB.TPolyHatchStyle aValue )
		{
			Implementation.SetProperty_PolyHatchStyle(aValue);
		}
		/// <summary>
		/// Get implementation for property TrackSize
		/// </summary>
		private int GetProperty_TrackSize()
		{
			return Implementation.GetProperty_TrackSize();
		}
		/// <summary>
		/// Set implementation for property TrackSize
		/// </summary>
		private void SetProperty_TrackSize( int aValue )
		{
			Implementation.SetProperty_TrackSize(aValue);
		}
		/// <summary>
		/// Get implementation for property UseOctagons
		/// </summary>
		private bool GetProperty_UseOctagons()
		{
			return Implementation.GetProperty_UseOctagons();
		}
		/// <summary>
		/// Set implementation for property UseOctagons
		/// </summary>
		private void SetProperty_UseOctagons( bool aValue )
		{
			Implementation.SetProperty_UseOctagons(aValue);
		}
		/// <summary>
		/// Get implementation for property DMSignalLayerPolygon
		/// </summary>
		private PCBDataModel.Interfaces.SignalLayerPolygon.IPCBDM_SignalLayerPolygon GetProperty_DMSignalLayerPolygon()
		{
			return Implementation.GetProperty_DMSignalLayerPolygon();
		}
        #endregion
		/// <summary>
		/// Create implementation and return it.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
		    BaseImplementation_intf.IBaseImplementation tmpBaseImpl;
		    // The factory method is specific to this type, so the Implementation cast below
		    // matches what was created.
		    tmpBaseImpl = NativeImplementationFactory.Instance.CreateSignalLayerPolygonImplementation(System.IntPtr.Zero);
		    implementation = tmpBaseImpl;
		    implementation.SetManagedWrapper(this);
		    return tmpBaseImpl;
		}
		public void FinalizeRepour( Container aNetList )
		{
			// A null container becomes a null native argument through the null-conditional
			// operator rather than throwing here.
			Implementation.FinalizeRepour(aNetList?.Implementation);
		}
		/// <summary>
		/// The container is optional and defaults to null, which is passed on as a null native
		/// argument.
		/// </summary>
		public void Repour( Container aNotRegistredPrimitives=null )
		{
			Implementation.Repour(aNotRegistredPrimitives?.Implementation);
		}
		/// <summary>
		/// Virtual, so a subclass override replaces this call to the native InitRepour.
		/// </summary>
		public virtual void InitRepour( )
		{
			Implementation.InitRepour();
		}
		public RT_PCB.IPCB_GeometricPolygon AsGPC( )
		{
			return Implementation.AsGPC();
		}
		public void SetState_ShelvedLayer( )
		{
			Implementation.SetState_ShelvedLayer();
		}
		public void SendRepourAfterSelection( )
		{
			Implementation.SendRepourAfterSelection();
		}
		public void Shelve( )
		{
			Implementation.Shelve();
		}
		/// <summary>
		/// aRunSilent defaults to false and is passed on unchanged.
		/// </summary>
		public void UnShelve( bool aRunSilent=false )
		{
			Implementation.UnShelve(aRunSilent);
		}
		public PCBDataModel.Interfaces.SignalLayerPolygon.IPCBDM_SignalLayerPolygon DMSignalLayerPolygon
		{
			get
			{
				return GetProperty_DMSignalLayerPolygon();
			}
		} 

		/// <summary>
		/// Specified restore target layer.
		/// </summary>
		public RT_PCB.TV7_LayerWrapper RestoreLayer
		{
			get
			{
				return GetProperty_RestoreLayer();
			}
			set
			{
				SetProperty_RestoreLayer(value);
			}
		} 

		/// <summary>
		///  Restore target net name
		/// </summary>
		public string RestoreNet
		{
			get
			{
				return GetProperty_RestoreNet();
			}
			set
			{
				SetProperty_RestoreNet(value);
			}
		} 

		/// <summary>
		/// Specified state.
		/// </summary>
		public bool Shelved
		{
			get
			{
				return GetProperty_Shelved();
			}
			set
			{
				SetProperty_Shelved(value);
			}
		} 

		/// <summary>
		/// Specified state.
		/// </summary>
		public bool ExpandOutline
		{
			get
			{
				return GetProperty_ExpandOutline();
			}
			set
			{
				SetProperty_ExpandOutline(value);
			}
		} 
		public bool ClipAcuteCorners
		{
			get
			{
				return GetProperty_ClipAcuteCorners();
			}
			set
			{
				SetProperty_ClipAcuteCorners(value);
			}
		} 
		public bool MitreCorners
		{
			get
			{
				return GetProperty_MitreCorners();
			}
			set
			{
				SetProperty_MitreCorners(value);
			}
		} 
		public bool DrawRemovedNecks
		{
			get
			{
				return GetProperty_DrawRemovedNecks();
			}
			set
			{
				SetProperty_DrawRemovedNecks(value);
			}
		} 
		public bool DrawRemovedIslands
		{
			get
			{
				return GetProperty_DrawRemovedIslands();
			}
			set
			{
				SetProperty_DrawRemovedIslands(value);
			}
		} 
		public bool DrawDeadCopper
		{
			get
			{
				return GetProperty_DrawDeadCopper();
			}
			set
			{
				SetProperty_DrawDeadCopper(value);
			}
		} 
		public bool IgnoreViolations
		{
			get
			{
				return GetProperty_IgnoreViolations();
			}
			set
			{
				SetProperty_IgnoreViolations(value);
			}
		} 
		public bool UseOctagons
		{
			get
			{
				return GetProperty_UseOctagons();
			}
			set
			{
				SetProperty_UseOctagons(value);
			}
		} 
		public int Grid
		{
			get
			{
				return GetProperty_Grid();
			}
			set
			{
				SetProperty_Grid(value);
			}
		} 
		public int TrackSize
		{
			get
			{
				return GetProperty_TrackSize();
			}
			set
			{
				SetProperty_TrackSize(value);
			}
		} 
		public int MinTrack
		{
			get
			{
				return GetProperty_MinTrack();
			}
			set
			{
				SetProperty_MinTrack(value);
			}
		} 
		public int BorderWidth
		{
			get
			{
				return GetProperty_BorderWidth();
			}
			set
			{
				SetProperty_BorderWidth(value);
			}
		} 
		public RT_PCB.TPolyHatchStyle PolyHatchStyle
		{
			get
			{
				return GetProperty_PolyHatchStyle();
			}
			set
			{
				SetProperty_PolyHatchStyle(value);
			}
		} 

		/// <summary>
		/// Return type-casted implementation instance.
		/// </summary>
		internal Polyobj_intf.ISignalLayerPolygonImplementation Implementation
		{
		    get
		    {
				return (Polyobj_intf.ISignalLayerPolygonImplementation)implementation;
		    }
		}

	}
}
