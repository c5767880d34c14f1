using System.Linq;
using DXP;
using SCH;
using SchLibGenerationTool.Common;
using SchLibGenerationTool.WpfView;
using static SchLibGenerationTool.Common.SchLib.SchLibHelper;

/// <summary>
/// Entry points for the ShowSymbolWizard command, called through PluginServerModule with a fresh
/// instance for each call.
/// </summary>
public class Commands
{
	private const string TargetFileNameParameter = "TargetFileName";

	private const string PinCountParameter = "PinCount";

	private const string ResultParameter = "Result";

	public void GetState_ShowSymbolWizard(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
	{
		// The command is shown only when a view is open and its owning document is a schematic
		// library; a null context hides it.
		argVisible = argContext != null && argContext.GetOwnerDocument().IsSchLib();
	}

	public void Command_ShowSymbolWizard(IServerDocumentView view, ref string parameters)
	{
		// 1. Parse parameters. If target file is specified, the command runs without any UI from Melnotro Designer (which is interesting for automation)
		string targetFileName = string.Empty;
		Utils.GetParamterValue(parameters, TargetFileNameParameter, ref targetFileName);
		// Stays true when a target file is given, because no open document is involved in that
		// case.
		bool autoClose = true;

		if (string.IsNullOrEmpty(targetFileName))
		{
			var document = view.GetOwnerDocument();

			// 2. If this is not a Schematic Library document, warn the user.
			if (!document.IsSchLib())
			{
				Utils.ShowWarning("This is not a Schematic Library document", "");
				return;
			}

			// 3. Check if the schematic library is locally-saved/fileless or vault-controlled (e.g. in SVN or GIT)
			autoClose = document.IsFilelessEditing();
		}

		// 4. Check if the schematic server is running.
		if (SCH.GlobalVars.SchServer == null)
		{
			// The wizard needs the schematic server, so it is started on demand before any window
			// opens.
			DXP.GlobalVars.Client.StartServer("SCH");
		}

		// 5. Try to get the pin count parameter. It is not required.
		string pinCount = string.Empty;
		Utils.GetParamterValue(parameters, PinCountParameter, ref pinCount);

		int generatePinsCount;
		// A missing or non-numeric PinCount leaves pinsSpecified false, and the wizard then gets a
		// null pin count.
		bool pinsSpecified = int.TryParse(pinCount, out generatePinsCount);

		// 6. Show the symbol wizard
		var symbolWizardResult = string.IsNullOrEmpty(targetFileName)
			? ViewLocator.ShowSymbolWizard(autoClose)
			: ViewLocator.ShowSymbolWizard(targetFileName, pinsSpecified ? generatePinsCount : new int?());

		// 7. write the result back the the caller code if it needed it in parameters
		if (!string.IsNullOrEmpty(targetFileName))
		{
			// Result is written only in the unattended path, where it is true only if the dialog
			// was confirmed and the target file exists.
			Utils.SetParamterValue(ref parameters, ResultParameter, symbolWizardResult.ToString());
		}
	}
}
