/*
 * Wraps a native board fabrication info object; each member forwards to the interface returned by
 * Implementation, a cast of the field set in CreateImplementation. The board-based constructor
 * creates the native object and then calls InitAfterCreation with the board's native
 * implementation, while the parameterless one only creates it. Solder mask text is offered per
 * board side both by GetSolderMask and by the SolderMask indexer. Cached hole-size values and the
 * LSM validity flag are exposed as read-only properties.
 */
using System;
using BaseImplementation_intf;
using BoardFabInfo_intf;
using RT_PCB;

using System.Runtime.CompilerServices;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class BoardFabInfo  : BaseWrapper, BoardFabInfo._SolderMask
	{
	public BoardFabInfo(
		Primitive boardPrim
	)
	: base(
		false,
false
	)
	{
		InvokeCreateImplementation();
		// A null board becomes a null native reference instead of being dereferenced.
		Implementation.InitAfterCreation(boardPrim == null ? null :boardPrim.Implementation);

	}
	/// <summary>
	/// Only creates the native object; unlike the board constructor, it calls no InitAfterCreation
	/// overload.
	/// </summary>
	public BoardFabInfo(
		
	)
	: base(
		false,
false
	)
	{
		InvokeCreateImplementation();

	}
		protected BoardFabInfo(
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
		/// Uses the protected constructor, so the returned wrapper has no native implementation
		/// created by this method.
		/// </summary>
		internal static BoardFabInfo CreateDefault()
		{
		    return new BoardFabInfo(
			    false,
false
		    );
		}

		/// <summary>
		/// Registers this wrapper on the new native object before storing and returning it.
		/// </summary>
		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateBoardFabInfoImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		public void UpdateDataFromLSM(
			
		)
		{
			Implementation.UpdateDataFromLSM(
				    
			);

		}

		public void ResetLSMData(
			
		)
		{
			Implementation.ResetLSMData(
				    
			);

		}

		public void ResetDrillManagerParams(
			
		)
		{
			Implementation.ResetDrillManagerParams(
				    
			);

		}

		public void InvalidateSpecialStringValue(
			
		)
		{
			Implementation.InvalidateSpecialStringValue(
				    
			);

		}

		public void ValidateSpecialStringValue(
			
		)
		{
			Implementation.ValidateSpecialStringValue(
				    
			);

		}

		public bool IsValidMinCoordValue(
			int value
		)
		{
			return Implementation.IsValidMinCoordValue(
				    value
			);

		}

		public bool IsValidNumberValue(
			int value
		)
		{
			return Implementation.IsValidNumberValue(
				    value
			);

		}

		public int GetCached_MinHoleSize(
			
		)
		{
			return Implementation.GetCached_MinHoleSize(
				    
			);

		}

		public int GetCached_NumHoleSize(
			
		)
		{
			return Implementation.GetCached_NumHoleSize(
				    
			);

		}

		public BoardFabInfoDefs.TCopperLayerWeight GetCopperWeightOuterMax(
			
		)
		{
			return Implementation.GetCopperWeightOuterMax(
				    
			);

		}

		public BoardFabInfoDefs.TCopperLayerWeight GetCopperWeightInnerMax(
			
		)
		{
			return Implementation.GetCopperWeightInnerMax(
				    
			);

		}

		public string GetSolderMask(
			RT_PCB.TBoardSide side
		)
		{
			return Implementation.GetSolderMask(
				    side
			);

		}

		public bool GetProperty_FIsLSMDataValidDirect(
			
		)
		{
			return Implementation.GetProperty_FIsLSMDataValidDirect(
				    
			);

		}

	    public interface _SolderMask
	    {
		    string this[RT_PCB.TBoardSide side] { get; }
	    }

	    /// <summary>
	    /// Returns this typed as _SolderMask, so info.SolderMask[side] reaches GetSolderMask(side)
	    /// through the explicit indexer below.
	    /// </summary>
	    public BoardFabInfo._SolderMask SolderMask
	    {
		    get
		    {
			    return this;
		    }
	    }

	    string BoardFabInfo._SolderMask.this[RT_PCB.TBoardSide side] { get { return GetSolderMask(side); } }

	    public BoardFabInfoDefs.TCopperLayerWeight CopperWeightOuterMax
	    {
		    get
		    {
			    return GetCopperWeightOuterMax();
		    }
	    }

	    public BoardFabInfoDefs.TCopperLayerWeight CopperWeightInnerMax
	    {
		    get
		    {
			    return GetCopperWeightInnerMax();
		    }
	    }

	    /// <summary>
	    /// Reads the flag through GetProperty_FIsLSMDataValidDirect. Nothing here calls
	    /// UpdateDataFromLSM first.
	    /// </summary>
	    public bool IsLSMDataValid
	    {
		    get
		    {
			    return GetProperty_FIsLSMDataValidDirect();
		    }
	    }

	    /// <summary>
	    /// Backed by GetCached_MinHoleSize, so the value is whatever the native cache holds at the
	    /// time of the call.
	    /// </summary>
	    public int MinHoleSize
	    {
		    get
		    {
			    return GetCached_MinHoleSize();
		    }
	    }

	    public int NumHoleSize
	    {
		    get
		    {
			    return GetCached_NumHoleSize();
		    }
	    }

	    internal BoardFabInfo_intf.IBoardFabInfoImplementation Implementation
	    {
		    get
		    {
			    return (BoardFabInfo_intf.IBoardFabInfoImplementation)implementation;
		    }
	    }
	}
}
