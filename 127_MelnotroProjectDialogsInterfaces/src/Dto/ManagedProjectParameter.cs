/*
 * One project parameter tied to an object GUID, with its name, value and the source it came from.
 */
using System.Diagnostics;
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Shows in the debugger as [Source] Name=Value; nq drops the quotes around the strings.
	/// </summary>
	[DebuggerDisplay("[{ParameterSource}] {ParameterName,nq}={ParameterValue,nq}")]
	public class ManagedProjectParameter
	{
		public string ObjectGuid { get; set; }
		public string ParameterName { get; set; }
		public string ParameterValue { get; set; }

		public ProjectParameterSource ParameterSource { get; set; }
	}
}
