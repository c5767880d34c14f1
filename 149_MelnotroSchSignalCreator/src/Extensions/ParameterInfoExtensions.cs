/*
 * Extension helpers on ParameterInfo for a configuration-qualified name and for the
 * system-parameter check, which is delegated.
 */
using Melnotro.Sch.Base.UDM.AdaptersHelpers;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.SignalCreator.Extensions
{
	public static class ParameterInfoExtensions
	{
		public static string GetFullName(this ParameterInfo parameter)
		{
			string result = parameter.ConfigurationName;
			if (result.Length == 0)
			{
				return parameter.Name;
			}
			// For example, Name "Value" with configuration "Alt" yields "Value:Alt", and an empty
			// configuration yields just "Value".
			return parameter.Name + ":" + result;
		}

		public static bool IsSystemParameter(this ParameterInfo parameter)
		{
			return ParameterAdapterHelper.IsSystemParameter(parameter.Name, parameter.IsVirtual);
		}
	}
}
