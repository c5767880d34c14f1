using WS_BasicDeclarations;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// Whether a generated output is opened in CAMtastic afterwards (the generation loop asks it for
/// each output and no file of the first commit held it): the output's fabrication kind (ODB,
/// Gerber, NC drill, IPC-356D, from the Cylelor or PCAD output tables by category and set name),
/// when the medium's settings ask to open outputs of that kind.
/// </summary>
internal partial class OutputMedium_GeneratedFiles
{
	private bool OpenOutputsIntoCAMtastic(OutputConfiguration aOutputConfiguration, ref TFabOutput2CAMtastic aFabOutput2CAMtastic)
	{
		aFabOutput2CAMtastic = TFabOutput2CAMtastic.eNoCAMtastic;
		PredefinedOutput predefinedOutput = aOutputConfiguration?.PredefinedOutput;
		if (predefinedOutput == null)
			return false;
		int category = (int)predefinedOutput.SetCategory;
		var cylelorOutput = RtCamUtils.TCylelorFabOut2CAMtastic.eNoCylelor_Output;
		var pcadOutput = RtCamUtils.TPCADFabOut2CAMtastic.eNoPCAD_Output;
		// The Cylelor and PCAD tables list their kinds in the same order as TFabOutput2CAMtastic.
		if (RtCamUtils.IsCylelorFabOutput(category, predefinedOutput.SetName, ref cylelorOutput))
			aFabOutput2CAMtastic = (TFabOutput2CAMtastic)(int)cylelorOutput;
		else if (RtCamUtils.IsPCADFabOutput(category, predefinedOutput.SetName, ref pcadOutput))
			aFabOutput2CAMtastic = (TFabOutput2CAMtastic)(int)pcadOutput;
		return aFabOutput2CAMtastic != TFabOutput2CAMtastic.eNoCAMtastic &&
		       GeneratedFilesSettings.OpenOutputs2CAMtastic[(int)aFabOutput2CAMtastic];
	}
}
