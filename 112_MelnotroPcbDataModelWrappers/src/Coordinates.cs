/*
 * Wraps an indexed point list of x, y and layer values held by an ICoordinatesImplementation.
 * Points are added, read, removed and cleared through methods. Per-index access goes through the
 * x, y and layer properties, which return this same object typed as one of the nested indexer
 * interfaces. This lets callers write coords.x[i] and coords.y[i] on one class even though C#
 * allows only one default indexer per type.
 */
using System;
using Coordinates_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class Coordinates : BaseWrapper,Coordinates._X,Coordinates._Y,Coordinates._Layer
	{

		#region public interface

		/// <summary>
		/// Creation must come before InitAfterCreation, since Implementation casts the field that
		/// creation assigns.
		/// </summary>
		public Coordinates() : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		#endregion

		#region internal and private


		protected Coordinates(bool dummy1, bool dummy2) : base(false, false)
		{}

		// For being able to create the class used in internal diagram constructors etc.
		internal static Coordinates CreateDefault()
		{
			return new Coordinates(false, false);
		}


	#region accessors for properties

		private int GetProperty_Count()
		{
			return Implementation.GetProperty_Count();
		}
		private RT_PCB.TV7_LayerWrapper GetProperty_Layer(int aIndex)
		{
			return Implementation.GetProperty_Layer(aIndex);
		}
		private void SetProperty_Layer(int aIndex,RT_PCB.TV7_LayerWrapper aValue)
		{
			Implementation.SetProperty_Layer(aIndex,aValue);
		}
		private int GetProperty_X(int aIndex)
		{
			return Implementation.GetProperty_X(aIndex);
		}
		private void SetProperty_X(int aIndex,int aValue)
		{
			Implementation.SetProperty_X(aIndex,aValue);
		}
		private int GetProperty_Y(int aIndex)
		{
			return Implementation.GetProperty_Y(aIndex);
		}
		private void SetProperty_Y(int aIndex,int aValue)
		{
			Implementation.SetProperty_Y(aIndex,aValue);
		}
	#endregion

		#region Implementation handling
		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateCoordinatesImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		
		// We need this to distinguish which qualifications are ours in case of multiple direct inheritance
		new internal ICoordinatesImplementation Implementation => (ICoordinatesImplementation)implementation;

		#endregion

		#region Methods

		/// <summary>
		/// This class does no index or bounds check. AddPoint, GetPoint and RemovePoint pass
		/// indices and values unchanged, so out-of-range handling rests with the implementation.
		/// </summary>
		public void AddPoint(int ax, int ay, RT_PCB.TV7_LayerWrapper aLayer)
		{
			Implementation.AddPoint(ax, ay, aLayer);
		}
		public void GetPoint(int aIndex, out int ax, out int ay, out RT_PCB.TV7_LayerWrapper aLayer)
		{
			Implementation.GetPoint(aIndex, out ax, out ay, out aLayer);
		}
		public void RemovePoint(int aIndex)
		{
			Implementation.RemovePoint(aIndex);
		}
		public void Clear()
		{
			Implementation.Clear();
		}

		#endregion

		#region Properties
		/// <summary>
		/// Returns this object as _X. For example, coords.x[2] = 500 resolves to the explicit _X
		/// indexer and calls SetProperty_X(2, 500).
		/// </summary>
		public _X x => this;

		int _X.this[int aIndex]
		{
			get { return GetProperty_X(aIndex); }
			set { SetProperty_X(aIndex, value); }
		}

		public _Y y => this;

		int _Y.this[int aIndex]
		{
			get { return GetProperty_Y(aIndex); }
			set { SetProperty_Y(aIndex, value); }
		}

		/// <summary>
		/// Works the same way as x and y, for TV7_LayerWrapper values at an index.
		/// </summary>
		public _Layer layer => this;

		RT_PCB.TV7_LayerWrapper _Layer.this[int aIndex]
		{
			get { return GetProperty_Layer(aIndex); }
			set { SetProperty_Layer(aIndex, value); }
		}
		/// <summary>
		/// Has no setter. This class changes the list through AddPoint, RemovePoint and Clear.
		/// </summary>
		public int Count
		{
			get { return GetProperty_Count(); }
		}
		#endregion
		#region Indexers

		/// <summary>
		/// Each nested interface declares one indexer, so the three per-index views can coexist on
		/// one class as explicit implementations.
		/// </summary>
		public interface _X
		{
			int this[int aIndex] { get; set; }
		}

		public interface _Y
		{
			int this[int aIndex] { get; set; }
		}

		public interface _Layer
		{
			RT_PCB.TV7_LayerWrapper this[int aIndex] { get; set; }
		}

		#endregion

		#endregion
	}
}
