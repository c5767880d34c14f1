/*
 * Abstract base for custom shape parameter wrappers. It exposes import and export of shape
 * settings through a parameter list, forwarding both to an
 * ICustomShapeBaseParametersImplementation.
 */
using CustomShapeBaseParameters_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	public abstract class CustomShapeBaseParameters : PCBDataModelWrapper
	{

		#region public interface

		/// <summary>
		/// This class overrides no CreateImplementation of its own. CustomShapeDonutParameters does
		/// not pass through this constructor; it uses the protected one.
		/// </summary>
		public CustomShapeBaseParameters() : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation();
		}

		#endregion

		#region internal and private


		protected CustomShapeBaseParameters(bool dummy1, bool dummy2) : base(false, false)
		{}



		#region Implementation handling

		// We need this to distinguish which qualifications are ours in case of multiple direct inheritance
		new internal ICustomShapeBaseParametersImplementation Implementation => (ICustomShapeBaseParametersImplementation)implementation;

		#endregion

		#region Methods

		/// <summary>
		/// aPrefix defaults to "" and is passed unchanged to the implementation; import below takes
		/// the same parameters.
		/// </summary>
		public void ExportToParameters(RT_ParameterList.IParameterList aParameters, string aPrefix = "")
		{
			Implementation.ExportToParameters(aParameters, aPrefix);
		}
		public void ImportFromParameters(RT_ParameterList.IParameterList aParameters, string aPrefix = "")
		{
			Implementation.ImportFromParameters(aParameters, aPrefix);
		}


	#endregion

		#endregion
	}
}
