/*
 * Wraps a sheet implementation object so managed callers can read and set the sheet's position,
 * size, visibility and lock flag and its board. Callers can also copy its settings to and from a
 * parameter list. CreateImplementation obtains the object from NativeImplementationFactory and
 * registers this instance on it as its managed wrapper. The public constructors call
 * InvokeCreateImplementation, and the board-taking one then initialises the object with the
 * board's implementation. Every property and method forwards directly, so the wrapper holds no
 * state besides that object.
 */
using System;
using System.Runtime;
using SheetObj_intf;
using Melnotro.Pcb.DataModel.Net.Common;
using Melnotro.Edp.Interfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// The TPCBSheet encapsulates all of the functionality for creating,
	/// modifying, and managing the size and ruler descriptions and
	/// parameters of the layout.
	///
	/// Use "CreateDefault" to construct a default instance of this class.
	/// This is necessary because "CreateDefault" will mark the newly constructed
	/// instance correctly as a non-native one.
	/// </summary>
	public class PCBSheet: BaseWrapper
	{
		/// <summary>
		/// InvokeCreateImplementation has to come first because InitAfterCreation is reached
		/// through Implementation, which casts the implementation field. A null aBoard is forwarded
		/// as null through the ?. operator.
		/// </summary>
		public PCBSheet(Primitive aBoard) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aBoard?.Implementation);
		}
		public PCBSheet() : base(false, false)
		{
			InvokeCreateImplementation();
		}
		/// <summary>
		/// Leaves the implementation uncreated; CreateDefault builds its instances through this
		/// path.
		/// </summary>
		protected PCBSheet(bool dummy1, bool dummy2) : base(false, false) {}
		internal static PCBSheet CreateDefault()
		{
			return new PCBSheet(false, false);
		}
		/// <summary>
		/// Passes IntPtr.Zero to the factory and stores the result in the shared implementation
		/// field before returning it, so the Implementation property can cast it. SetManagedWrapper
		/// links the new object back to this wrapper.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreatePCBSheetImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		#region [ Implementation details ]
		internal IPCBSheetImplementation Implementation
		{
			get
			{
				return (IPCBSheetImplementation) implementation;
			}
		}

		private bool GetState_ShowSheet()
		{
			return Implementation.GetState_ShowSheet();
		}
		private void SetState_ShowSheet(bool aValue)
		{
			Implementation.SetState_ShowSheet(aValue);
		}
		private int GetProperty_SheetX()
		{
			return Implementation.GetProperty_SheetX();
		}
		private void SetProperty_SheetX(int value)
		{
			Implementation.SetProperty_SheetX(value);
		}
		private int GetProperty_SheetY()
		{
			return Implementation.GetProperty_SheetY();
		}
		private void SetProperty_SheetY(int value)
		{
			Implementation.SetProperty_SheetY(value);
		}
		private int GetProperty_SheetWidth()
		{
			return Implementation.GetProperty_SheetWidth();
		}
		private void SetProperty_SheetWidth(int value)
		{
			Implementation.SetProperty_SheetWidth(value);
		}
		private int GetProperty_SheetHeight()
		{
			return Implementation.GetProperty_SheetHeight();
		}
		private void SetProperty_SheetHeight(int value)
		{
			Implementation.SetProperty_SheetHeight(value);
		}
		private bool GetProperty_LockSheet()
		{
			return Implementation.GetProperty_LockSheet();
		}
		private void SetProperty_LockSheet(bool value)
		{
			Implementation.SetProperty_LockSheet(value);
		}
		/// <summary>
		/// Converts the board implementation into a Primitive wrapper; the setter below does the
		/// reverse and forwards null unchanged.
		/// </summary>
		private Primitive GetProperty_Board()
		{
			return GetManagedWrapper<Primitive>(Implementation.GetProperty_Board());
		}
		private void SetProperty_Board(Primitive value)
		{
			Implementation.SetProperty_Board(value?.Implementation);
		}
		#endregion

		#region [ Public methods ]

		/// <summary>
		/// You can use this method to return the left and bottom side
		/// of the sheet window.
		/// </summary>
		public void GetState_BoundingRectangle(ref int lx, ref int ly, ref int hx, ref int hy)
		{
			// Because the parameters are ref, callers must assign all four variables before the
			// call, and the implementation may overwrite each of them.
			Implementation.GetState_BoundingRectangle(ref lx, ref ly, ref hx, ref hy);
		}

		public void UpdateSheetPosition()
		{
			Implementation.UpdateSheetPosition();
		}

		/// <summary>
		/// The parameter list goes straight to the implementation; this wrapper neither validates
		/// nor copies it, and Export_ToParameters works the same way.
		/// </summary>
		public void Import_FromParameters(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Import_FromParameters(parameters);
		}

		public void Export_ToParameters(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Export_ToParameters(parameters);
		}

		#endregion

		#region [ Public properties ]
		public bool ShowSheet
		{
			get
			{
				return GetState_ShowSheet();
			}
			set
			{
				SetState_ShowSheet(value);
			}
        }
		/// <summary>
		/// The coordinate and size properties are plain ints with no range checks in this wrapper.
		/// </summary>
		public int SheetX
		{
			get
			{
				return GetProperty_SheetX();
			}
			set
			{
				SetProperty_SheetX(value);
			}
		}
		public int SheetY
		{
			get
			{
				return GetProperty_SheetY();
			}
			set
			{
				SetProperty_SheetY(value);
			}
		}
		public int SheetWidth
		{
			get
			{
				return GetProperty_SheetWidth();
			}
			set
			{
				SetProperty_SheetWidth(value);
			}
		}
		public int SheetHeight
		{
			get
			{
				return GetProperty_SheetHeight();
			}
			set
			{
				SetProperty_SheetHeight(value);
			}
		}
		public bool LockSheet
		{
			get
			{
				return GetProperty_LockSheet();
			}
			set
			{
				SetProperty_LockSheet(value);
			}
		}
		/// <summary>
		/// Setting Board to null forwards null to SetProperty_Board on the implementation.
		/// </summary>
		public Primitive Board
		{
			get
			{
				return GetProperty_Board();
			}
			set
			{
				SetProperty_Board(value);
			}
		}
		#endregion
	}
}
