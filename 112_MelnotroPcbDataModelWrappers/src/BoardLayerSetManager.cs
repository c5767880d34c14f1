/*
 * Wraps the native manager of a board's layer sets, tied to a board and an optional view
 * configuration object. Every operation forwards to a native implementation created in
 * CreateImplementation. Sets can be created, renamed, updated, removed, made current and applied
 * by name or position. They are persisted either to an IParameterList or through Import_LayerSets
 * and Export_LayerSets. Calls that return a set or the board map native objects back with
 * GetManagedWrapper, while calls taking a BoardLayerSet pass its native implementation down. Three
 * nested interfaces implemented by the class itself turn lookups by name and by position, and the
 * set-name list, into indexers.
 */
using System;
using BaseImplementation_intf;
using BoardLayerSets_intf;
using RT_ParameterList;
using RT_PCB;
using SafeListWrappers_intf;

using System.Runtime.CompilerServices;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Implements all three nested index interfaces, so LayerSetByName, LayerSetByPos and
	/// LayerSetName can each return this.
	/// </summary>
	public class BoardLayerSetManager  : BaseWrapper, BoardLayerSetManager._LayerSetByName, BoardLayerSetManager._LayerSetByPos, BoardLayerSetManager._LayerSetName
	{
	/// <summary>
	/// Both arguments are optional. A null board is passed as a null native reference, and the view
	/// configuration object is passed through as a plain object.
	/// </summary>
	public BoardLayerSetManager(
		Primitive aBoard = null,
object aViewConfigObject = null
	)
	: base(
		false,
false
	)
	{
		InvokeCreateImplementation();
		Implementation.InitAfterCreation(aBoard == null ? null :aBoard.Implementation, aViewConfigObject);

	}
		protected BoardLayerSetManager(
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
		internal static BoardLayerSetManager CreateDefault()
		{
		    return new BoardLayerSetManager(
			    false,
false
		    );
		}

		/// <summary>
		/// Registers this wrapper on the new native object, stores it in the implementation field
		/// and returns it.
		/// </summary>
		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateBoardLayerSetManagerImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		public void OnUpdateLayerSetFromViewConfiguration(
			
		)
		{
			Implementation.OnUpdateLayerSetFromViewConfiguration(
				    
			);

		}

		public int NewLayerSet(
			
		)
		{
			return Implementation.NewLayerSet(
				    
			);

		}

		/// <summary>
		/// Trailing parameters default to unlocked, not current and aPosition -1. The int result is
		/// whatever the native NewLayerSet returns.
		/// </summary>
		public int NewLayerSet(
			string aSetName,
RT_PCB.IPCB_LayerSet aLayers,
RT_PCB.TV7_LayerWrapper aActive,
bool aLocked = false,
bool aCurrent = false,
int aPosition = -1
		)
		{
			return Implementation.NewLayerSet(
				    aSetName,
aLayers,
aActive,
aLocked,
aCurrent,
aPosition
			);

		}

		public int NewLayerSetFromVisible(
			
		)
		{
			return Implementation.NewLayerSetFromVisible(
				    
			);

		}

		public bool RemoveLayerSet(
			string aSetName
		)
		{
			return Implementation.RemoveLayerSet(
				    aSetName
			);

		}

		/// <summary>
		/// The three UpdateLayerSet overloads differ only in what they pass. This one sends a new
		/// active layer and layers for the named set, the next also a new name, and the last only
		/// the name and aFromBot.
		/// </summary>
		public bool UpdateLayerSet(
			string aSetName,
RT_PCB.TV7_LayerWrapper aActive,
RT_PCB.IPCB_LayerSet aLayers,
bool aFromBot = false
		)
		{
			return Implementation.UpdateLayerSet(
				    aSetName,
aActive,
aLayers,
aFromBot
			);

		}

		public bool UpdateLayerSet(
			string aSetName,
string aNewSetName,
RT_PCB.TV7_LayerWrapper aActive,
RT_PCB.IPCB_LayerSet aLayers,
bool aFromBot = false
		)
		{
			return Implementation.UpdateLayerSet(
				    aSetName,
aNewSetName,
aActive,
aLayers,
aFromBot
			);

		}

		public bool UpdateLayerSet(
			string aSetName,
bool aFromBot = false
		)
		{
			return Implementation.UpdateLayerSet(
				    aSetName,
aFromBot
			);

		}

		/// <summary>
		/// Selects a set by position, while ApplyLayerSet below selects one by name.
		/// </summary>
		public int MakeCurrent(
			int aPos
		)
		{
			return Implementation.MakeCurrent(
				    aPos
			);

		}

		/// <summary>
		/// aShowError defaults to false, so callers must ask for error display explicitly.
		/// </summary>
		public bool ApplyLayerSet(
			string aSetName,
bool aShowError = false
		)
		{
			return Implementation.ApplyLayerSet(
				    aSetName,
aShowError
			);

		}

		public bool ApplyCurrentLayerSet(
			
		)
		{
			return Implementation.ApplyCurrentLayerSet(
				    
			);

		}

		public int GetCurrentLayerSetId(
			
		)
		{
			return Implementation.GetCurrentLayerSetId(
				    
			);

		}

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

		public void CreateLayerSetsDefaults(
			
		)
		{
			Implementation.CreateLayerSetsDefaults(
				    
			);

		}

		public void UpdateLayerSets(
			
		)
		{
			Implementation.UpdateLayerSets(
				    
			);

		}

		public RT_PCB.TV7_LayerWrapper GetFirstLayerInSet(
			RT_PCB.IPCB_LayerSet aLayerSet
		)
		{
			return Implementation.GetFirstLayerInSet(
				    aLayerSet
			);

		}

		public void UpdateCurrentLayerSet(
			RT_PCB.IPCB_LayerSet aLayerSet
		)
		{
			Implementation.UpdateCurrentLayerSet(
				    aLayerSet
			);

		}

		public void UpdateCurrentLayerSet(
			
		)
		{
			Implementation.UpdateCurrentLayerSet(
				    
			);

		}

		/// <summary>
		/// A null native result stays null after the ! operator, which only affects compiler
		/// warnings. The same holds for GetCurrentLayerSet, GetLayerSetByName and GetLayerSetByPos.
		/// </summary>
		public BoardLayerSet FindBoardLayerSet(
			RT_PCB.IPCB_LayerSet aLayerSet
		)
		{
			return GetManagedWrapper<BoardLayerSet>(Implementation.FindBoardLayerSet(
				    aLayerSet
			))!;
		}

		/// <summary>
		/// Takes no arguments and reports success as a bool, unlike Import_FromParameters, which
		/// reads from a given parameter list.
		/// </summary>
		public bool Import_LayerSets(
			
		)
		{
			return Implementation.Import_LayerSets(
				    
			);

		}

		public bool Export_LayerSets(
			
		)
		{
			return Implementation.Export_LayerSets(
				    
			);

		}

		public BoardLayerSet GetCurrentLayerSet(
			
		)
		{
			return GetManagedWrapper<BoardLayerSet>(Implementation.GetCurrentLayerSet(
				    
			))!;
		}

		public string GetCurrentLayerSetName(
			
		)
		{
			return Implementation.GetCurrentLayerSetName(
				    
			);

		}

		/// <summary>
		/// Only the set name is passed; the comparison against default sets happens on the native
		/// side.
		/// </summary>
		public bool CheckDefaultSetsForDuplicates(
			string aSetName
		)
		{
			return Implementation.CheckDefaultSetsForDuplicates(
				    aSetName
			);

		}

		public bool AllLayers_Contain(
			RT_PCB.TV7_LayerWrapper aLayer
		)
		{
			return Implementation.AllLayers_Contain(
				    aLayer
			);

		}

		public void GetLayersFromBoard(
			
		)
		{
			Implementation.GetLayersFromBoard(
				    
			);

		}

		/// <summary>
		/// Passes the managed set's native implementation, with null mapped to null.
		/// GetLayerSetFromString goes the other way, from a string to a raw layer collection.
		/// </summary>
		public string GetLayerStringFromSet(
			BoardLayerSet aLayerSet
		)
		{
			return Implementation.GetLayerStringFromSet(
				    aLayerSet == null ? null :aLayerSet.Implementation
			);

		}

		public RT_PCB.IPCB_LayerSet GetLayerSetFromString(
			string aLayersStr
		)
		{
			return Implementation.GetLayerSetFromString(
				    aLayersStr
			);

		}

		public BoardLayerSet GetLayerSetByName(
			string aSetName
		)
		{
			return GetManagedWrapper<BoardLayerSet>(Implementation.GetLayerSetByName(
				    aSetName
			))!;
		}

		public BoardLayerSet GetLayerSetByPos(
			int aPos
		)
		{
			return GetManagedWrapper<BoardLayerSet>(Implementation.GetLayerSetByPos(
				    aPos
			))!;
		}

		public string GetLayerSetName(
			int i
		)
		{
			return Implementation.GetLayerSetName(
				    i
			);

		}

		public void SetLayerSetName(
			int i,
string aValue
		)
		{
			Implementation.SetLayerSetName(
				    i,
aValue
			);

		}

		/// <summary>
		/// Backs the AllSetsCount property.
		/// </summary>
		public int GetCount(
			
		)
		{
			return Implementation.GetCount(
				    
			);

		}

		public bool GetProperty_ShowDefaultSets(
			
		)
		{
			return Implementation.GetProperty_ShowDefaultSets(
				    
			);

		}
		
		public void SetProperty_ShowDefaultSets(
			bool value
		)
		{
			Implementation.SetProperty_ShowDefaultSets(
				    value
			);

		}

		public bool GetProperty_AllowFlipChange(
			
		)
		{
			return Implementation.GetProperty_AllowFlipChange(
				    
			);

		}
		
		public void SetProperty_AllowFlipChange(
			bool value
		)
		{
			Implementation.SetProperty_AllowFlipChange(
				    value
			);

		}

		public Primitive GetProperty_Board(
			
		)
		{
			return GetManagedWrapper<Primitive>(Implementation.GetProperty_Board(
				    
			))!;
		}
		
		/// <summary>
		/// Returns the native safe-list wrapper directly rather than one managed BoardLayerSet per
		/// entry.
		/// </summary>
		public SafeListWrappers_intf.ISafeListWrapperLayerSet GetProperty_DefaultLayerSets(
			
		)
		{
			return Implementation.GetProperty_DefaultLayerSets(
				    
			);

		}

		public bool LayerSetExists(
			string aSetName
		)
		{
			return Implementation.LayerSetExists(
				    aSetName
			);

		}

	    public interface _LayerSetByName
	    {
		    BoardLayerSet this[string aSetName] { get; }
	    }

	    /// <summary>
	    /// Returns this typed as _LayerSetByName, so manager.LayerSetByName["x"] calls
	    /// GetLayerSetByName("x").
	    /// </summary>
	    public BoardLayerSetManager._LayerSetByName LayerSetByName
	    {
		    get
		    {
			    return this;
		    }
	    }

	    BoardLayerSet BoardLayerSetManager._LayerSetByName.this[string aSetName] { get { return GetLayerSetByName(aSetName); } }

	    public interface _LayerSetByPos
	    {
		    BoardLayerSet this[int i] { get; }
	    }

	    /// <summary>
	    /// Returns this typed as _LayerSetByPos, so manager.LayerSetByPos[2] calls
	    /// GetLayerSetByPos(2).
	    /// </summary>
	    public BoardLayerSetManager._LayerSetByPos LayerSetByPos
	    {
		    get
		    {
			    return this;
		    }
	    }

	    BoardLayerSet BoardLayerSetManager._LayerSetByPos.this[int i] { get { return GetLayerSetByPos(i); } }

	    public interface _LayerSetName
	    {
		    string this[int i] { get; set; }
	    }

	    /// <summary>
	    /// This is the only one of the three indexers with a setter. manager.LayerSetName[i] = name
	    /// calls SetLayerSetName(i, name).
	    /// </summary>
	    public BoardLayerSetManager._LayerSetName LayerSetName
	    {
		    get
		    {
			    return this;
		    }
	    }

	    /// <summary>
	    /// Explicit implementation, so the get/set pair is reachable only through the _LayerSetName
	    /// view.
	    /// </summary>
	    string BoardLayerSetManager._LayerSetName.this[int i] { get { return GetLayerSetName(i); } set { SetLayerSetName(i, value); } }

	    public int AllSetsCount
	    {
		    get
		    {
			    return GetCount();
		    }
	    }

	    public bool ShowDefaultSets
	    {
		    get
		    {
			    return GetProperty_ShowDefaultSets();
		    }

		    set
		    {
			    SetProperty_ShowDefaultSets(value);
		    }
	    }

	    public bool AllowFlipChange
	    {
		    get
		    {
			    return GetProperty_AllowFlipChange();
		    }

		    set
		    {
			    SetProperty_AllowFlipChange(value);
		    }
	    }

	    public Primitive Board
	    {
		    get
		    {
			    return GetProperty_Board();
		    }
	    }

	    public SafeListWrappers_intf.ISafeListWrapperLayerSet DefaultLayerSets
	    {
		    get
		    {
			    return GetProperty_DefaultLayerSets();
		    }
	    }

	    /// <summary>
	    /// Casts the shared implementation field on every access; an object of another type makes
	    /// the explicit cast throw InvalidCastException.
	    /// </summary>
	    internal BoardLayerSets_intf.IBoardLayerSetManagerImplementation Implementation
	    {
		    get
		    {
			    return (BoardLayerSets_intf.IBoardLayerSetManagerImplementation)implementation;
		    }
	    }
	}
}
