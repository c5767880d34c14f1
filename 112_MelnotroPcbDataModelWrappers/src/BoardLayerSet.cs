/*
 * Wraps one named board layer set held in a native object created by CreateImplementation. That
 * object stores the set's layers, active layer, id, and its lock, current and view-from-bottom
 * flags. Constructors create the native object, then pass the owner's native implementation (or
 * null), plus any given name, layers, active layer and flags, to InitAfterCreation. Properties map
 * to GetProperty_ methods and setter methods. Values crossing the boundary, such as another set or
 * the owning BoardLayerSetManager, are translated between managed wrappers and native
 * implementations.
 */
using System;
using BaseImplementation_intf;
using BoardLayerSets_intf;
using RT_ParameterList;
using RT_PCB;

using System.Runtime.CompilerServices;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class BoardLayerSet  : BaseWrapper
	{
	/// <summary>
	/// The owner is optional; with no argument, a null native owner is passed.
	/// </summary>
	public BoardLayerSet(
		BoardLayerSetManager aOwner = null
	)
	: base(
		false,
false
	)
	{
		InvokeCreateImplementation();
		Implementation.InitAfterCreation(aOwner == null ? null :aOwner.Implementation);

	}
	/// <summary>
	/// aLocked and aCurrent default to false, so a new set is neither locked nor current unless
	/// asked.
	/// </summary>
	public BoardLayerSet(
		BoardLayerSetManager aOwner,
string aSetName,
RT_PCB.IPCB_LayerSet aLayers,
RT_PCB.TV7_LayerWrapper aActive,
bool aLocked = false,
bool aCurrent = false
	)
	: base(
		false,
false
	)
	{
		InvokeCreateImplementation();
		Implementation.InitAfterCreation(aOwner == null ? null :aOwner.Implementation, aSetName, aLayers, aActive, aLocked, aCurrent);

	}
		protected BoardLayerSet(
			bool dummy1,
bool dummy2
		)
		: base(
		false,
false
		)
		{
			//Construct partially and call InitAfterCreation manually.
		}

		/// <summary>
		/// Uses the protected constructor, so this method creates no native implementation.
		/// </summary>
		internal static BoardLayerSet CreateDefault()
		{
		    return new BoardLayerSet(
			    false,
false
		    );
		}

		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateBoardLayerSetImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		/// <summary>
		/// The other set is compared through its native implementation. A null argument becomes a
		/// null native reference instead of throwing here.
		/// </summary>
		public bool SetsEqual(
			BoardLayerSet aLayerSet
		)
		{
			return Implementation.SetsEqual(
				    aLayerSet == null ? null :aLayerSet.Implementation
			);

		}

		/// <summary>
		/// Hands the parameter list to the native export; Import_FromParameters below takes the
		/// same list type for the reverse direction.
		/// </summary>
		public void Export_ToParameters(
			RT_ParameterList.IParameterList parameters
		)
		{
			Implementation.Export_ToParameters(
				    parameters
			);

		}

		public void Import_FromParameters(
			RT_ParameterList.IParameterList parameters
		)
		{
			Implementation.Import_FromParameters(
				    parameters
			);

		}

		/// <summary>
		/// Takes a raw layer collection rather than a BoardLayerSet wrapper.
		/// </summary>
		public bool Validate(
			RT_PCB.IPCB_LayerSet aNewLayerSet
		)
		{
			return Implementation.Validate(
				    aNewLayerSet
			);

		}

		public int GetProperty_Id(
			
		)
		{
			return Implementation.GetProperty_Id(
				    
			);

		}
		
		public void SetProperty_Id(
			int value
		)
		{
			Implementation.SetProperty_Id(
				    value
			);

		}

		public string GetProperty_Name(
			
		)
		{
			return Implementation.GetProperty_Name(
				    
			);

		}
		
		public RT_PCB.IPCB_LayerSet GetProperty_Layers(
			
		)
		{
			return Implementation.GetProperty_Layers(
				    
			);

		}

		public RT_PCB.TV7_LayerWrapper GetProperty_ActiveLayer(
			
		)
		{
			return Implementation.GetProperty_ActiveLayer(
				    
			);

		}

		public bool GetProperty_IsLocked(
			
		)
		{
			return Implementation.GetProperty_IsLocked(
				    
			);

		}
		
		public void SetProperty_IsLocked(
			bool value
		)
		{
			Implementation.SetProperty_IsLocked(
				    value
			);

		}

		public bool GetProperty_IsCurrent(
			
		)
		{
			return Implementation.GetProperty_IsCurrent(
				    
			);

		}
		
		public void SetProperty_IsCurrent(
			bool value
		)
		{
			Implementation.SetProperty_IsCurrent(
				    value
			);

		}

		public bool GetProperty_ViewFromBottom(
			
		)
		{
			return Implementation.GetProperty_ViewFromBottom(
				    
			);

		}
		
		public void SetProperty_ViewFromBottom(
			bool value
		)
		{
			Implementation.SetProperty_ViewFromBottom(
				    value
			);

		}

		/// <summary>
		/// Maps the native owner back to its BoardLayerSetManager wrapper. The ! does no runtime
		/// check, so a null from GetManagedWrapper, for example for a set built without an owner,
		/// reaches the caller.
		/// </summary>
		public BoardLayerSetManager GetProperty_Owner(
			
		)
		{
			return GetManagedWrapper<BoardLayerSetManager>(Implementation.GetProperty_Owner())!;
		}

		public void SetName(
			string aName
		)
		{
			Implementation.SetName(
				    aName
			);

		}

		public void SetLayers(
			RT_PCB.IPCB_LayerSet aLayers
		)
		{
			Implementation.SetLayers(
				    aLayers
			);

		}

		public void SetActiveLayer(
			RT_PCB.TV7_LayerWrapper aLayer
		)
		{
			Implementation.SetActiveLayer(
				    aLayer
			);

		}

	    public int Id
	    {
		    get
		    {
			    return GetProperty_Id();
		    }

		    set
		    {
			    SetProperty_Id(value);
		    }
	    }

	    /// <summary>
	    /// The setter goes through SetName; no SetProperty_Name method exists in this class.
	    /// </summary>
	    public string Name
	    {
		    get
		    {
			    return GetProperty_Name();
		    }

		    set
		    {
			    SetName(value);
		    }
	    }

	    /// <summary>
	    /// The setter goes through SetLayers and the getter through GetProperty_Layers, the same
	    /// split ActiveLayer uses.
	    /// </summary>
	    public RT_PCB.IPCB_LayerSet Layers
	    {
		    get
		    {
			    return GetProperty_Layers();
		    }

		    set
		    {
			    SetLayers(value);
		    }
	    }

	    public RT_PCB.TV7_LayerWrapper ActiveLayer
	    {
		    get
		    {
			    return GetProperty_ActiveLayer();
		    }

		    set
		    {
			    SetActiveLayer(value);
		    }
	    }

	    public bool IsLocked
	    {
		    get
		    {
			    return GetProperty_IsLocked();
		    }

		    set
		    {
			    SetProperty_IsLocked(value);
		    }
	    }

	    public bool IsCurrent
	    {
		    get
		    {
			    return GetProperty_IsCurrent();
		    }

		    set
		    {
			    SetProperty_IsCurrent(value);
		    }
	    }

	    public bool ViewFromBottom
	    {
		    get
		    {
			    return GetProperty_ViewFromBottom();
		    }

		    set
		    {
			    SetProperty_ViewFromBottom(value);
		    }
	    }

	    /// <summary>
	    /// Read-only. The owner is only passed in through the constructors here.
	    /// </summary>
	    public BoardLayerSetManager Owner
	    {
		    get
		    {
			    return GetProperty_Owner();
		    }
	    }

	    /// <summary>
	    /// Casts the shared implementation field on every access; an object of another type makes
	    /// the explicit cast throw InvalidCastException.
	    /// </summary>
	    internal BoardLayerSets_intf.IBoardLayerSetImplementation Implementation
	    {
		    get
		    {
			    return (BoardLayerSets_intf.IBoardLayerSetImplementation)implementation;
		    }
	    }
	}
}
