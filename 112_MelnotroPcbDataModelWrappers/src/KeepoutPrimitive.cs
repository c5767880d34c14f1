using System;
using PCBDataModel.Interfaces.Primitive;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// KeepoutPrimitive Object
	/// </summary>
	/// <remarks>This class is the public interface for the Melnotro PCB Editor's KeepoutPrimitive object.</remarks>
	public class KeepoutPrimitive : Primitive
	{
		/// <summary>
		/// Passes (false, false) so the base does not create an implementation; this class creates
		/// a keepout implementation and then initialises it.
		/// </summary>
		public KeepoutPrimitive() : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		public KeepoutPrimitive(IPCBDM_Primitive aDMPrimitive) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aDMPrimitive);
		}

		protected KeepoutPrimitive(bool dummy1, bool dummy2) : base(false, false)
		{
		}

		internal static KeepoutPrimitive CreateDefault()
		{
			return new KeepoutPrimitive(false, false);
		}

		//#############################################################################################
		// KeepoutPrimitive.

		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateKeepoutPrimitiveImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		/// <summary>
		/// change ParameterList to KeepoutRestrictions.
		/// </summary>
		public void Import_KeepoutRestrictions(RT_ParameterList.IParameterList aParameters)
		{
			// Reads restriction settings from the parameter list into this object;
			// Export_KeepoutRestrictions writes them the other way.
			Implementation.Import_KeepoutRestrictions(aParameters);
		}

		/// <summary>
		/// change KeepoutRestrictions to ParameterList.
		/// </summary>
		public void Export_KeepoutRestrictions(RT_ParameterList.IParameterList aParameters)
		{
			Implementation.Export_KeepoutRestrictions(aParameters);
		}

		/// <summary>
		/// Covert Poly to KeepoutPrimitive.
		/// </summary>
		public bool ConvertToKeepoutPrim()
		{
			// The bool result reports whether native code did the conversion; callers should check
			// it before treating the object as converted.
			return Implementation.ConvertToKeepoutPrim();
		}

		/// <summary>
		/// Covert KeepoutPrimitive to Poly.
		/// </summary>
		public bool ConvertKeepoutToPrim()
		{
			return Implementation.ConvertKeepoutToPrim();
		}

		/// <summary>
		/// Set default values of KeepoutRestrictions.
		/// </summary>
		/// <see cref="RT_PCB.TKeepoutRestrictionsSet"/>
		public void SetKeepoutPrimDefaultValues(TKeepoutRestrictionsSet aRestrictions)
		{
			Implementation.SetKeepoutPrimDefaultValues(aRestrictions);
		}

		public bool IsPrimitiveInKeepoutRestriction(Primitive aPrimitive)
		{
			// A null primitive is passed on as a null implementation; the native side decides the
			// result.
			return Implementation.IsPrimitiveInKeepoutRestriction(aPrimitive?.Implementation);
		}

		internal Datalib0_intf.IKeepoutPrimitiveImplementation Implementation => (Datalib0_intf.IKeepoutPrimitiveImplementation)implementation;

	}  // End of Class KeepoutPrimitive.
}
