/*
 * Serialises general settings to one string through a temporary parameter list, and imports them
 * back from such a string. BomOutputConfiguration uses this to store them under a single key.
 */
namespace Melnotro.BOM.Output.Config;

using BOM;

internal static class Extensions
{
	public static string AsString(this IGeneralConfiguration generalConfiguration)
	{
		IParameterList parameters = new ParameterList();
		ExportImportHelper.AsExportable<IParameterList>(generalConfiguration).ExportTo(parameters);
		return parameters.AsString();
	}

	public static void FromString(this IGeneralConfiguration generalConfiguration, string str)
	{
		var parameters = ParameterList.FromString(str);
		ExportImportHelper.AsImportable<IParameterList>(generalConfiguration).ImportFrom(parameters);
	}
}
