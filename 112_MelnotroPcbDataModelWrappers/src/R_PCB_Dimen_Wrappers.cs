/*
 * Managed wrapper classes for radial, leader, datum, baseline, center, original, linear-diameter
 * and radial-diameter dimensions, each forwarding all its work to a native implementation object.
 * A public constructor first calls InvokeCreateImplementation and then InitAfterCreation on the
 * typed Implementation view. InitAfterCreation takes either no argument or an existing data-model
 * primitive. Each CreateImplementation override gets the native object from
 * NativeImplementationFactory, stores it in the inherited implementation field and registers the
 * wrapper on it. Property accessors and methods pass straight through to that object, and any
 * primitive it returns is turned into a managed Track, Arc, Text or Primitive by
 * BaseWrapper.GetManagedWrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Radial dimension wrapper; every public member delegates to the
	/// IRadialDimensionImplementation view of the inherited implementation field.
	/// </summary>
	public class RadialDimension : Dimension
	{

		/// <summary>
		/// Builds a new native radial dimension with default initialization;
		/// InvokeCreateImplementation must come first because Implementation only casts the field
		/// that CreateImplementation assigns, so InitAfterCreation would otherwise run on an unset
		/// field.
		/// </summary>
		public RadialDimension() : base(false, false)
		{
			this.InvokeCreateImplementation();
			this.Implementation.InitAfterCreation();
		}

		/// <summary>
		/// Same creation order as the parameterless constructor, but the native object is
		/// initialized from the given data-model primitive instead of defaults.
		/// </summary>
		public RadialDimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			this.InvokeCreateImplementation();
			this.Implementation.InitAfterCreation(aDMPrimitive);
		}

		/// <summary>
		/// Does no creation of its own; the two flags only select this overload, which
		/// CreateDefault and the RadialDiameterDimension constructors use so that no radial native
		/// object is built here.
		/// </summary>
		protected RadialDimension(bool dummy1, bool dummy2) : base(false, false)
		{
		}

		/// <summary>
		/// Returns a wrapper for which this class has created no native object and called no
		/// InitAfterCreation.
		/// </summary>
		internal static RadialDimension CreateDefault()
		{
			return new RadialDimension(false, false);
		}

		#region Custom native properties support

		[ComVisible(false)]
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// IntPtr.Zero is passed to the factory, and the result is kept in the inherited field
			// before SetManagedWrapper links it back to this wrapper; the same object is returned
			// to the caller.
			implementation = NativeImplementationFactory.Instance.CreateRadialDimensionImplementation(System.IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		#endregion

		#region Implementation


		/// <summary>
		/// Private accessors behind AngleStep; the value lives only on the native side and is not
		/// cached in the wrapper.
		/// </summary>
		private double GetProperty_AngleStep()
		{
			return this.Implementation.GetProperty_AngleStep();
		}

		private void SetProperty_AngleStep(double aValue)
		{
			this.Implementation.SetProperty_AngleStep(aValue);
		}
		#endregion




		#region Methods




		/// <summary>
		/// All four arguments go to the native call unchanged; nothing is checked or converted
		/// here.
		/// </summary>
		public void MoveKinkAndTextByXY(int ax, int ay, int distance, double angle)
		{
			this.Implementation.MoveKinkAndTextByXY(ax, ay, distance, angle);
		}




		/// <summary>
		/// The native sub-primitive is returned through GetManagedWrapper&lt;Track&gt;, so callers
		/// get a managed Track rather than the native object.
		/// </summary>
		public Track Arrow_Track1()
		{
			return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Arrow_Track1());
		}

		public Track Arrow_Track2()
		{
			return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Arrow_Track2());
		}

		public Track Line1_Track()
		{
			return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Line1_Track());
		}

		public Track Line2_Track()
		{
			return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Line2_Track());
		}
		#endregion




		#region Public properties




		/// <summary>
		/// Each get and each set makes a native call, so reading back after a set shows whatever
		/// value the native object kept.
		/// </summary>
		public double AngleStep
		{
			get {return GetProperty_AngleStep();}
			set {SetProperty_AngleStep(value);}
		}
		#endregion

		/// <summary>
		/// Explicit cast of the shared field; a null field yields null, and an object not
		/// implementing the interface throws InvalidCastException.
		/// </summary>
		internal Dimenobj_intf.IRadialDimensionImplementation Implementation
		{
			get { return (Dimenobj_intf.IRadialDimensionImplementation)this.implementation; }
		}

		#region Deprecated

		#endregion

} // class RadialDimension





/// <summary>
/// Leader dimension wrapper using the same create-then-initialize pattern, exposing shape and dot
/// settings plus its arc and track parts.
/// </summary>
public class LeaderDimension : Dimension
{

	/// <summary>
	/// InvokeCreateImplementation precedes InitAfterCreation for the same reason as in
	/// RadialDimension.
	/// </summary>
	public LeaderDimension() : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation();
	}

	public LeaderDimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation(aDMPrimitive);
	}

	/// <summary>
	/// Empty protected constructor reached through CreateDefault; it leaves native creation to
	/// other code.
	/// </summary>
	protected LeaderDimension(bool dummy1, bool dummy2) : base(false, false)
	{
	}

	internal static LeaderDimension CreateDefault()
	{
		return new LeaderDimension(false, false);
	}

	#region Custom native properties support

	[ComVisible(false)]
	protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
	{
		// Asks the factory for a leader-specific native object and registers this wrapper on it.
		implementation = NativeImplementationFactory.Instance.CreateLeaderDimensionImplementation(System.IntPtr.Zero);
		implementation.SetManagedWrapper(this);
		return implementation;
	}

	#endregion

	#region Implementation


	/// <summary>
	/// Shape, Dot and DotSize are each backed by one private get/set pair that forwards to the
	/// native object without local storage.
	/// </summary>
	private RT_PCB.TShape GetProperty_Shape()
	{
		return this.Implementation.GetProperty_Shape();
	}

	private void SetProperty_Shape(RT_PCB.TShape aValue)
	{
		this.Implementation.SetProperty_Shape(aValue);
	}

	private bool GetProperty_Dot()
	{
		return this.Implementation.GetProperty_Dot();
	}

	private void SetProperty_Dot(bool aValue)
	{
		this.Implementation.SetProperty_Dot(aValue);
	}

	private int GetProperty_DotSize()
	{
		return this.Implementation.GetProperty_DotSize();
	}

	private void SetProperty_DotSize(int aValue)
	{
		this.Implementation.SetProperty_DotSize(aValue);
	}
	#endregion




	#region Methods






	/// <summary>
	/// Dot_Arc and Circle_Arc convert their native results with GetManagedWrapper&lt;Arc&gt;,
	/// unlike the track getters below.
	/// </summary>
	public Arc Dot_Arc()
	{
		return BaseWrapper.GetManagedWrapper<Arc>(this.Implementation.Dot_Arc());
	}

	public Arc Circle_Arc()
	{
		return BaseWrapper.GetManagedWrapper<Arc>(this.Implementation.Circle_Arc());
	}

	public Track Arrow_Track1()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Arrow_Track1());
	}

	public Track Arrow_Track2()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Arrow_Track2());
	}

	public Track Square_Track1()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Square_Track1());
	}

	public Track Square_Track2()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Square_Track2());
	}

	public Track Square_Track3()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Square_Track3());
	}

	public Track Square_Track4()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Square_Track4());
	}

	/// <summary>
	/// The index is handed to the native Line_Track unchanged; no range check happens in the
	/// wrapper.
	/// </summary>
	public Track Line_Track(int i)
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Line_Track(i));
	}
	#endregion




	#region Public properties




	public RT_PCB.TShape Shape
	{
		get {return GetProperty_Shape();}
		set {SetProperty_Shape(value);}
	}

	public bool Dot
	{
		get {return GetProperty_Dot();}
		set {SetProperty_Dot(value);}
	}

	public int DotSize
	{
		get {return GetProperty_DotSize();}
		set {SetProperty_DotSize(value);}
	}
	#endregion

	internal Dimenobj_intf.ILeaderDimensionImplementation Implementation
	{
		get { return (Dimenobj_intf.ILeaderDimensionImplementation)this.implementation; }
	}

	#region Deprecated

	#endregion

} // class LeaderDimension



/// <summary>
/// Datum dimension wrapper exposing an angle and indexed text and extension-track parts.
/// </summary>
public class DatumDimension : Dimension
{

	/// <summary>
	/// Created and initialized in the same order as the other dimension wrappers.
	/// </summary>
	public DatumDimension() : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation();
	}

	public DatumDimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation(aDMPrimitive);
	}

	protected DatumDimension(bool dummy1, bool dummy2) : base(false, false)
	{
	}

	internal static DatumDimension CreateDefault()
	{
		return new DatumDimension(false, false);
	}

	#region Custom native properties support

	[ComVisible(false)]
	protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
	{
		// Uses the datum-specific factory method; the rest matches the other overrides.
		implementation = NativeImplementationFactory.Instance.CreateDatumDimensionImplementation(System.IntPtr.Zero);
		implementation.SetManagedWrapper(this);
		return implementation;
	}

	#endregion

	#region Implementation


	/// <summary>
	/// Angle is read and written only through these forwarding accessors.
	/// </summary>
	private double GetProperty_Angle()
	{
		return this.Implementation.GetProperty_Angle();
	}

	private void SetProperty_Angle(double aValue)
	{
		this.Implementation.SetProperty_Angle(aValue);
	}
	#endregion




	#region Methods




	/// <summary>
	/// Texts and Extension_Track pass their index straight to the native object and wrap the result
	/// as Text or Track.
	/// </summary>
	public Text Texts(int i)
	{
		return BaseWrapper.GetManagedWrapper<Text>(this.Implementation.Texts(i));
	}

	public Track Extension_Track(int i)
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Extension_Track(i));
	}
	#endregion




	#region Public properties




	public double Angle
	{
		get {return GetProperty_Angle();}
		set {SetProperty_Angle(value);}
	}
	#endregion

	internal Dimenobj_intf.IDatumDimensionImplementation Implementation
	{
		get { return (Dimenobj_intf.IDatumDimensionImplementation)this.implementation; }
	}

	#region Deprecated

	#endregion

} // class DatumDimension




/// <summary>
/// Baseline dimension wrapper that also implements its own nested _TextLocations interface, so the
/// TextLocations property can return this object and offer indexed point access.
/// </summary>
public class BaselineDimension : Dimension, BaselineDimension._TextLocations
{
		#region Indexers
		/// <summary>
		/// Declares only an int indexer; BaselineDimension implements it explicitly so the indexer
		/// is reachable only through a _TextLocations reference.
		/// </summary>
		public interface _TextLocations
		{
		RT_PCB.TCoordPointWrapper this[int aindex]{get;set;}

		} // interface BaselineDimension._TextLocations
		#endregion

	/// <summary>
	/// Same create-then-initialize order as the other wrappers.
	/// </summary>
	public BaselineDimension() : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation();
	}

	public BaselineDimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation(aDMPrimitive);
	}

	protected BaselineDimension(bool dummy1, bool dummy2) : base(false, false)
	{
	}

	internal static BaselineDimension CreateDefault()
	{
		return new BaselineDimension(false, false);
	}

	#region Custom native properties support

	[ComVisible(false)]
	protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
	{
		// Baseline-specific native object from the factory, registered with this wrapper before it
		// is returned.
		implementation = NativeImplementationFactory.Instance.CreateBaselineDimensionImplementation(System.IntPtr.Zero);
		implementation.SetManagedWrapper(this);
		return implementation;
	}

	#endregion

	#region Implementation


	private double GetProperty_Angle()
	{
		return this.Implementation.GetProperty_Angle();
	}

	private void SetProperty_Angle(double aValue)
	{
		this.Implementation.SetProperty_Angle(aValue);
	}

	/// <summary>
	/// Per-index text location get and set; the index goes to the native object unchecked by the
	/// wrapper.
	/// </summary>
	private RT_PCB.TCoordPointWrapper GetProperty_TextLocations(int aIndex)
	{
		return this.Implementation.GetProperty_TextLocations(aIndex);
	}

	private void SetProperty_TextLocations(int aIndex, RT_PCB.TCoordPointWrapper aValue)
	{
		this.Implementation.SetProperty_TextLocations(aIndex, aValue);
	}

	/// <summary>
	/// The count has both a getter and a setter, each forwarding to the native object; the wrapper
	/// keeps no count of its own.
	/// </summary>
	private int GetProperty_TextLocations_Count()
	{
		return this.Implementation.GetProperty_TextLocations_Count();
	}

	private void SetProperty_TextLocations_Count(int aValue)
	{
		this.Implementation.SetProperty_TextLocations_Count(aValue);
	}
	#endregion




	#region Methods




	public Text Texts(int i)
	{
		return BaseWrapper.GetManagedWrapper<Text>(this.Implementation.Texts(i));
	}

	/// <summary>
	/// Each indexed track getter forwards its index and wraps the native result as a Track.
	/// </summary>
	public Track Arrow1_Track1(int i)
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Arrow1_Track1(i));
	}

	public Track Arrow1_Track2(int i)
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Arrow1_Track2(i));
	}

	public Track Arrow2_Track1(int i)
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Arrow2_Track1(i));
	}

	public Track Arrow2_Track2(int i)
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Arrow2_Track2(i));
	}

	public Track Line_Track1(int i)
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Line_Track1(i));
	}

	public Track Line_Track2(int i)
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Line_Track2(i));
	}

	public Track Extension1_Track(int i)
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Extension1_Track(i));
	}

	public Track Extension2_Track(int i)
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Extension2_Track(i));
	}

	/// <summary>
	/// Add, Delete, DeleteLast and Clear change the native text-location list directly; the indexer
	/// and TextLocations_Count read that same list on their next call.
	/// </summary>
	public void TextLocations_Add(RT_PCB.TCoordPointWrapper point)
	{
		this.Implementation.TextLocations_Add(point);
	}

	public void TextLocations_Delete(int index)
	{
		this.Implementation.TextLocations_Delete(index);
	}

	public void TextLocations_DeleteLast()
	{
		this.Implementation.TextLocations_DeleteLast();
	}

	public void TextLocations_Clear()
	{
		this.Implementation.TextLocations_Clear();
	}
	#endregion




	#region Public properties




	public double Angle
	{
		get {return GetProperty_Angle();}
		set {SetProperty_Angle(value);}
	}

	/// <summary>
	/// Returns the wrapper itself typed as _TextLocations, so TextLocations[i] goes to the explicit
	/// indexer below.
	/// </summary>
	public _TextLocations TextLocations
	{
		get { return this;}
	}

	/// <summary>
	/// Explicit interface indexer; get and set forward to the private TextLocations accessors and
	/// are marked not visible to COM.
	/// </summary>
	RT_PCB.TCoordPointWrapper _TextLocations.this[int aindex]
	{
		[ComVisible(false)]
		get { return GetProperty_TextLocations(aindex); }
		[ComVisible(false)]
		set { SetProperty_TextLocations(aindex, value); }
	}

	/// <summary>
	/// Count is read from and written to the native object on every access.
	/// </summary>
	public int TextLocations_Count
	{
		get {return GetProperty_TextLocations_Count();}
		set {SetProperty_TextLocations_Count(value);}
	}
	#endregion

	/// <summary>
	/// Cast view used by every baseline member; it fails the same way as the other Implementation
	/// properties if the field holds another type.
	/// </summary>
	internal Dimenobj_intf.IBaselineDimensionImplementation Implementation
	{
		get { return (Dimenobj_intf.IBaselineDimensionImplementation)this.implementation; }
	}




	#region Deprecated

	#endregion

} // class BaselineDimension



/// <summary>
/// Center dimension wrapper with an angle and two cross tracks.
/// </summary>
public class CenterDimension : Dimension
{

	/// <summary>
	/// Builds and then initializes the native center dimension, in that order.
	/// </summary>
	public CenterDimension() : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation();
	}

	public CenterDimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation(aDMPrimitive);
	}

	protected CenterDimension(bool dummy1, bool dummy2) : base(false, false)
	{
	}

	internal static CenterDimension CreateDefault()
	{
		return new CenterDimension(false, false);
	}

	#region Custom native properties support

	[ComVisible(false)]
	protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
	{
		// Center-specific factory call, registered with this wrapper as in the other overrides.
		implementation = NativeImplementationFactory.Instance.CreateCenterDimensionImplementation(System.IntPtr.Zero);
		implementation.SetManagedWrapper(this);
		return implementation;
	}

	#endregion

	#region Implementation


	/// <summary>
	/// Angle is forwarded to the native object on every get and set.
	/// </summary>
	private double GetProperty_Angle()
	{
		return this.Implementation.GetProperty_Angle();
	}

	private void SetProperty_Angle(double aValue)
	{
		this.Implementation.SetProperty_Angle(aValue);
	}
	#endregion

	#region Methods

	/// <summary>
	/// Both cross-track getters return managed Track wrappers over the native parts.
	/// </summary>
	public Track Cross_Vertical_Track()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Cross_Vertical_Track());
	}

	public Track Cross_Horizontal_Track()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Cross_Horizontal_Track());
	}
	#endregion

	#region Public properties

	public double Angle
	{
		get {return GetProperty_Angle();}
		set {SetProperty_Angle(value);}
	}
	#endregion

	internal Dimenobj_intf.ICenterDimensionImplementation Implementation
	{
		get { return (Dimenobj_intf.ICenterDimensionImplementation)this.implementation; }
	}

	#region Deprecated

	#endregion

} // class CenterDimension


         


/// <summary>
/// Wrapper whose methods return eight primitives and trigger two native update operations; it
/// declares no properties of its own.
/// </summary>
public class OriginalDimension : Dimension
{

	/// <summary>
	/// Same creation order as the other dimension wrappers.
	/// </summary>
	public OriginalDimension() : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation();
	}

	public OriginalDimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation(aDMPrimitive);
	}

	protected OriginalDimension(bool dummy1, bool dummy2) : base(false, false)
	{
	}

	internal static OriginalDimension CreateDefault()
	{
		return new OriginalDimension(false, false);
	}

	#region Custom native properties support

	[ComVisible(false)]
	protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
	{
		// Factory call for this class's native type, followed by wrapper registration.
		implementation = NativeImplementationFactory.Instance.CreateOriginalDimensionImplementation(System.IntPtr.Zero);
		implementation.SetManagedWrapper(this);
		return implementation;
	}

	#endregion







	#region Methods

	/// <summary>
	/// The Track1 to Track8 getters are wrapped as the general Primitive type rather than Track.
	/// </summary>
	public Primitive Track1()
	{
		return BaseWrapper.GetManagedWrapper<Primitive>(this.Implementation.Track1());
	}

	public Primitive Track2()
	{
		return BaseWrapper.GetManagedWrapper<Primitive>(this.Implementation.Track2());
	}

	public Primitive Track3()
	{
		return BaseWrapper.GetManagedWrapper<Primitive>(this.Implementation.Track3());
	}

	public Primitive Track4()
	{
		return BaseWrapper.GetManagedWrapper<Primitive>(this.Implementation.Track4());
	}

	public Primitive Track5()
	{
		return BaseWrapper.GetManagedWrapper<Primitive>(this.Implementation.Track5());
	}

	public Primitive Track6()
	{
		return BaseWrapper.GetManagedWrapper<Primitive>(this.Implementation.Track6());
	}

	public Primitive Track7()
	{
		return BaseWrapper.GetManagedWrapper<Primitive>(this.Implementation.Track7());
	}

	public Primitive Track8()
	{
		return BaseWrapper.GetManagedWrapper<Primitive>(this.Implementation.Track8());
	}

	/// <summary>
	/// Forwards with no arguments; any change happens on the native object only.
	/// </summary>
	public void UpdateTextString()
	{
		this.Implementation.UpdateTextString();
	}

	/// <summary>
	/// Forwards to the native MendBrokenDimension with no arguments and returns nothing, so the
	/// caller gets no result back.
	/// </summary>
	public void MendBrokenDimension()
	{
		this.Implementation.MendBrokenDimension();
	}
	#endregion




	internal Dimenobj_intf.IOriginalDimensionImplementation Implementation
	{
		get { return (Dimenobj_intf.IOriginalDimensionImplementation)this.implementation; }
	}

	#region Deprecated

	#endregion

} // class OriginalDimension




/// <summary>
/// Derives from LinearDimension and adds no members beyond its own constructors, factory override
/// and typed Implementation view.
/// </summary>
public class LinearDiameterDimension : LinearDimension
{

	/// <summary>
	/// Passes (false, false) to the LinearDimension base, then creates and initializes its own
	/// native object.
	/// </summary>
	public LinearDiameterDimension() : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation();
	}

	public LinearDiameterDimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation(aDMPrimitive);
	}

	protected LinearDiameterDimension(bool dummy1, bool dummy2) : base(false, false)
	{
	}

	internal static LinearDiameterDimension CreateDefault()
	{
		return new LinearDiameterDimension(false, false);
	}

	#region Custom native properties support

	[ComVisible(false)]
	protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
	{
		// Requests the linear-diameter native type, so this override rather than any base version
		// decides what object the field holds.
		implementation = NativeImplementationFactory.Instance.CreateLinearDiameterDimensionImplementation(System.IntPtr.Zero);
		implementation.SetManagedWrapper(this);
		return implementation;
	}

	#endregion







	#region Methods





	#endregion




	#region Public properties




	#endregion

	/// <summary>
	/// Casts the shared field to the linear-diameter interface; inherited LinearDimension members
	/// use their own view of the same field.
	/// </summary>
	internal Dimenobj_intf.ILinearDiameterDimensionImplementation Implementation
	{
		get { return (Dimenobj_intf.ILinearDiameterDimensionImplementation)this.implementation; }
	}

	#region Deprecated

	#endregion

} // class LinearDiameterDimension



/// <summary>
/// Extends RadialDimension with a second arrow and a third line track.
/// </summary>
public class RadialDiameterDimension : RadialDimension
{

	/// <summary>
	/// base(false, false) resolves to RadialDimension's empty protected constructor, so the native
	/// object is created and initialized only once, here.
	/// </summary>
	public RadialDiameterDimension() : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation();
	}

	public RadialDiameterDimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
	{
		this.InvokeCreateImplementation();
		this.Implementation.InitAfterCreation(aDMPrimitive);
	}

	protected RadialDiameterDimension(bool dummy1, bool dummy2) : base(false, false)
	{
	}

	internal static RadialDiameterDimension CreateDefault()
	{
		return new RadialDiameterDimension(false, false);
	}

	#region Custom native properties support

	[ComVisible(false)]
	protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
	{
		// Overrides RadialDimension's factory choice so the field holds a radial-diameter native
		// object.
		implementation = NativeImplementationFactory.Instance.CreateRadialDiameterDimensionImplementation(System.IntPtr.Zero);
		implementation.SetManagedWrapper(this);
		return implementation;
	}

	#endregion







	#region Methods

	/// <summary>
	/// The extra arrow and line getters wrap their native results as Track, like the inherited
	/// radial getters.
	/// </summary>
	public Track Arrow2_Track1()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Arrow2_Track1());
	}

	public Track Arrow2_Track2()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Arrow2_Track2());
	}

	public Track Line3_Track()
	{
		return BaseWrapper.GetManagedWrapper<Track>(this.Implementation.Line3_Track());
	}
	#endregion




	#region Public properties




	#endregion

	/// <summary>
	/// Hides RadialDimension.Implementation; inherited members such as Arrow_Track1 still cast the
	/// same field to IRadialDimensionImplementation.
	/// </summary>
	internal Dimenobj_intf.IRadialDiameterDimensionImplementation Implementation
	{
		get { return (Dimenobj_intf.IRadialDiameterDimensionImplementation)this.implementation; }
	}

	#region Deprecated

	#endregion

} // class RadialDiameterDimension



}
