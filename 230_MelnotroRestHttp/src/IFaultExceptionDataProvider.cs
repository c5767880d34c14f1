namespace Melnotro.Rest.Http;

/// <summary>
/// The interface that a <see cref="System.ServiceModel.FaultException"/> instance needs to implement, to easily
/// provide its code and reason to an enclosing <see cref="RestApiFault"/>.
/// </summary>
public interface IFaultExceptionDataProvider
{
	/// <summary>
	/// Returns a machine-readable summary of the fault.
	/// </summary>
	/// <seealso cref="System.ServiceModel.FaultException.Code"/>
	string FaultCode { get; }

		/// <summary>
	/// Returns a human-readable summary of the fault.
	/// </summary>
	/// <seealso cref="System.ServiceModel.FaultException.Reason"/>
	string FaultReason { get; }
}
