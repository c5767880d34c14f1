/*
 * Wraps a coordinate object, derived from Group, by forwarding every property and method to an
 * ICoordinateImplementation produced by NativeImplementationFactory. A public constructor creates
 * the implementation and then initialises it, either with defaults or from an IPCBDM_Primitive.
 * Text settings, geometry (size, line width, angle, last point and layer) and unit style all pass
 * through private GetProperty_/SetProperty_ pairs without checks. Text, Track1 and Track2 return
 * sub-primitives as managed Primitive wrappers. RepositionCoordinatePrimitives, Update and
 * NeedToMendCoordinate run entirely in the implementation.
 */
using System;
using PCBDataModel.Interfaces.Primitive;
using Coordobj_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class Coordinate : Group
	{

		#region public interface

		/// <summary>
		/// The implementation must be created before InitAfterCreation, because the Implementation
		/// property only casts the field that creation fills.
		/// </summary>
		public Coordinate() : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		/// <summary>
		/// Seeds the new implementation from an existing data-model primitive rather than from
		/// defaults.
		/// </summary>
		public Coordinate(IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}
		#endregion

		#region internal and private


		/// <summary>
		/// Leaves the implementation uncreated, so a derived class can supply its own without a
		/// coordinate implementation being built first.
		/// </summary>
		protected Coordinate(bool dummy1, bool dummy2) : base(false, false)
		{}

		// For being able to create the class used in internal diagram constructors etc.
		internal static Coordinate CreateDefault()
		{
			// Uses the protected constructor, so no implementation is created or initialised for
			// the returned object.
			return new Coordinate(false, false);
		}


	#region accessors for properties

		/// <summary>
		/// Values pass through unchanged. Angle is a double and TextFont a short, matching the
		/// implementation signatures, so callers get no conversion or range check at this layer.
		/// </summary>
		private double GetProperty_Angle()
		{
			return Implementation.GetProperty_Angle();
		}
		private bool GetProperty_Bold()
		{
			return Implementation.GetProperty_Bold();
		}
		private string GetProperty_FontName()
		{
			return Implementation.GetProperty_FontName();
		}
		private bool GetProperty_Italic()
		{
			return Implementation.GetProperty_Italic();
		}
		private RT_PCB.TV7_LayerWrapper GetProperty_LastLayer()
		{
			return Implementation.GetProperty_LastLayer();
		}
		private int GetProperty_LastX()
		{
			return Implementation.GetProperty_LastX();
		}
		private int GetProperty_LastY()
		{
			return Implementation.GetProperty_LastY();
		}
		private int GetProperty_LineWidth()
		{
			return Implementation.GetProperty_LineWidth();
		}
		private int GetProperty_Size()
		{
			return Implementation.GetProperty_Size();
		}
		private RT_PCB.TUnitStyle GetProperty_Style()
		{
			return Implementation.GetProperty_Style();
		}
		private short GetProperty_TextFont()
		{
			return Implementation.GetProperty_TextFont();
		}
		private int GetProperty_TextHeight()
		{
			return Implementation.GetProperty_TextHeight();
		}
		private int GetProperty_TextWidth()
		{
			return Implementation.GetProperty_TextWidth();
		}
		private bool GetProperty_UseTTFonts()
		{
			return Implementation.GetProperty_UseTTFonts();
		}
		private void SetProperty_Angle(double aValue)
		{
			Implementation.SetProperty_Angle(aValue);
		}
		private void SetProperty_Bold(bool aValue)
		{
			Implementation.SetProperty_Bold(aValue);
		}
		private void SetProperty_FontName(string aValue)
		{
			Implementation.SetProperty_FontName(aValue);
		}
		private void SetProperty_Italic(bool aValue)
		{
			Implementation.SetProperty_Italic(aValue);
		}
		private void SetProperty_LastLayer(RT_PCB.TV7_LayerWrapper aValue)
		{
			Implementation.SetProperty_LastLayer(aValue);
		}
		private void SetProperty_LastX(int aValue)
		{
			Implementation.SetProperty_LastX(aValue);
		}
		private void SetProperty_LastY(int aValue)
		{
			Implementation.SetProperty_LastY(aValue);
		}
		private void SetProperty_LineWidth(int aValue)
		{
			Implementation.SetProperty_LineWidth(aValue);
		}
		private void SetProperty_Size(int aValue)
		{
			Implementation.SetProperty_Size(aValue);
		}
		private void SetProperty_Style(RT_PCB.TUnitStyle aValue)
		{
			Implementation.SetProperty_Style(aValue);
		}
		private void SetProperty_TextFont(short aValue)
		{
			Implementation.SetProperty_TextFont(aValue);
		}
		private void SetProperty_TextHeight(int aValue)
		{
			Implementation.SetProperty_TextHeight(aValue);
		}
		private void SetProperty_TextWidth(int aValue)
		{
			Implementation.SetProperty_TextWidth(aValue);
		}
		private void SetProperty_UseTTFonts(bool aValue)
		{
			Implementation.SetProperty_UseTTFonts(aValue);
		}
	#endregion

		#region Implementation handling
		/// <summary>
		/// IntPtr.Zero goes to the factory. The result is stored in the shared implementation field
		/// and given this wrapper before it is returned.
		/// </summary>
		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateCoordinateImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		
		// We need this to distinguish which qualifications are ours in case of multiple direct inheritance
		new internal ICoordinateImplementation Implementation => (ICoordinateImplementation)implementation;

		#endregion

		#region Methods

		/// <summary>
		/// This wrapper imposes no call order between RepositionCoordinatePrimitives, Update and
		/// NeedToMendCoordinate; each is a single pass-through.
		/// </summary>
		public void RepositionCoordinatePrimitives()
		{
			Implementation.RepositionCoordinatePrimitives();
		}
		/// <summary>
		/// The returned native object is turned into a managed Primitive through
		/// BaseWrapper.GetManagedWrapper, so callers receive the wrapper class rather than the
		/// implementation interface. Track1 and Track2 follow the same path.
		/// </summary>
		public Primitive Text()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.Text());
		}
		public Primitive Track1()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.Track1());
		}
		public Primitive Track2()
		{
			return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.Track2());
		}
		public void Update()
		{
			Implementation.Update();
		}
		public bool NeedToMendCoordinate()
		{
			return Implementation.NeedToMendCoordinate();
		}

		#endregion

		#region Properties
		/// <summary>
		/// Public properties map one to one onto the private accessors above. A change to a
		/// property's type must therefore be made in both places and in the implementation
		/// interface.
		/// </summary>
		public int Size
		{
			get { return GetProperty_Size(); }
			set { SetProperty_Size(value); }
		}
		public int LineWidth
		{
			get { return GetProperty_LineWidth(); }
			set { SetProperty_LineWidth(value); }
		}
		public int TextHeight
		{
			get { return GetProperty_TextHeight(); }
			set { SetProperty_TextHeight(value); }
		}
		public int TextWidth
		{
			get { return GetProperty_TextWidth(); }
			set { SetProperty_TextWidth(value); }
		}
		public short TextFont
		{
			get { return GetProperty_TextFont(); }
			set { SetProperty_TextFont(value); }
		}
		public RT_PCB.TUnitStyle Style
		{
			get { return GetProperty_Style(); }
			set { SetProperty_Style(value); }
		}
		public double Angle
		{
			get { return GetProperty_Angle(); }
			set { SetProperty_Angle(value); }
		}
		public RT_PCB.TV7_LayerWrapper LastLayer
		{
			get { return GetProperty_LastLayer(); }
			set { SetProperty_LastLayer(value); }
		}
		public int LastX
		{
			get { return GetProperty_LastX(); }
			set { SetProperty_LastX(value); }
		}
		public int LastY
		{
			get { return GetProperty_LastY(); }
			set { SetProperty_LastY(value); }
		}
		public bool UseTTFonts
		{
			get { return GetProperty_UseTTFonts(); }
			set { SetProperty_UseTTFonts(value); }
		}
		public bool Bold
		{
			get { return GetProperty_Bold(); }
			set { SetProperty_Bold(value); }
		}
		public bool Italic
		{
			get { return GetProperty_Italic(); }
			set { SetProperty_Italic(value); }
		}
		public string FontName
		{
			get { return GetProperty_FontName(); }
			set { SetProperty_FontName(value); }
		}
		#endregion

		#endregion
	}
}
