/*
 * Wraps donut-shape parameters backed by an ICustomShapeDonutParametersImplementation made by
 * NativeImplementationFactory. OuterDiameter and Width can be read and written, while MidRadius is
 * read-only. Every value passes straight through private accessors with no checks in this class.
 */
using System;
using CustomShapeDonutParameters_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class CustomShapeDonutParameters : CustomShapeBaseParameters
	{

		#region public interface

		/// <summary>
		/// Chains to the protected base constructor, so only this class's implementation is
		/// created; it is then initialised with defaults.
		/// </summary>
		public CustomShapeDonutParameters() : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		#endregion

		#region internal and private


		/// <summary>
		/// Creates no implementation, so CreateDefault returns an object with nothing created or
		/// initialised by this class.
		/// </summary>
		protected CustomShapeDonutParameters(bool dummy1, bool dummy2) : base(false, false)
		{}

		// For being able to create the class used in internal diagram constructors etc.
		internal static new CustomShapeDonutParameters CreateDefault()
		{
			return new CustomShapeDonutParameters(false, false);
		}


	#region accessors for properties

		/// <summary>
		/// The accessor names GetSatete_/SetSatete_ match the implementation interface's method
		/// names, so the calls bind only while both agree.
		/// </summary>
		private int GetSatete_Width()
		{
			return Implementation.GetSatete_Width();
		}
		private void SetSatete_Width(int aValue)
		{
			Implementation.SetSatete_Width(aValue);
		}
		private int GetSatete_OuterDiameter()
		{
			return Implementation.GetSatete_OuterDiameter();
		}
		private void SetSatete_OuterDiameter(int aValue)
		{
			Implementation.SetSatete_OuterDiameter(aValue);
		}
		private int GetState_MidRadius()
		{
			return Implementation.GetState_MidRadius();
		}
	#endregion

		#region Implementation handling
		/// <summary>
		/// IntPtr.Zero goes to the factory, and the result is stored and given this wrapper before
		/// being returned.
		/// </summary>
		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateCustomShapeDonutParametersImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		
		// We need this to distinguish which qualifications are ours in case of multiple direct inheritance
		new internal ICustomShapeDonutParametersImplementation Implementation => (ICustomShapeDonutParametersImplementation)implementation;

		#endregion

		#region Methods


		#endregion

		#region Properties
		public int OuterDiameter
		{
			get { return GetSatete_OuterDiameter(); }
			set { SetSatete_OuterDiameter(value); }
		}
		public int Width
		{
			get { return GetSatete_Width(); }
			set { SetSatete_Width(value); }
		}
		/// <summary>
		/// No setter: this wrapper offers no way to assign MidRadius and only reads it from the
		/// implementation.
		/// </summary>
		public int MidRadius
		{
			get { return GetState_MidRadius(); }
		}
		#endregion

		#endregion
	}
}
