using RT_Workspace;

namespace Melnotro.TemplateManager.Extensions;

/// <summary>
/// Maps each template kind to the file name of its icon image; several kinds share one icon.
/// </summary>
public static class TTemplateKindExtension
{
	public static string ToIconFileName(this TTemplateKind templateKind)
	{
		switch (templateKind)
		{
		case TTemplateKind.tTKind_BomTemplate:
			return "BomTemplate.png";
		case TTemplateKind.tTKind_SchTemplate:
			return "SchematicTemplate.png";
		case TTemplateKind.tTKind_HarnessWirTemplate:
			return "HarnessWirTemplate.png";
		case TTemplateKind.tTKind_HarnessLdrTemplate:
			return "HarnessLdrTemplate.png";
		case TTemplateKind.tTKind_SchDrawingSheet:
			return "DraftsmanSheetTemplate.png";
		case TTemplateKind.tTKind_SchDrawingDocument:
			return "DraftsmanDocumentTemplate.png";
		case TTemplateKind.tTKind_ProjectTemplate:
			return "ProjectTemplate.png";
		case TTemplateKind.tTKind_PCBComponent:
			return "PcbComponent.png";
		case TTemplateKind.tTKind_Symbol:
			return "Symbol.png";
		case TTemplateKind.tTKind_OutputJob:
			return "Outputjob.png";
		case TTemplateKind.tTKind_PCB:
			return "PCB.png";
		case TTemplateKind.tTKind_ActiveBOM:
			return "ActiveBOM.png";
		case TTemplateKind.tTKind_MultiBoardSchematic:
			return "MultiBoardSchematic.png";
		case TTemplateKind.tTKind_MultiBoardAssembly:
			return "MultiBoardAssembly.png";
		case TTemplateKind.tTKind_Layerstack:
			return "Layerstack.png";
		case TTemplateKind.tTKind_CAMtastic:
			return "CAMTastic.png";
		// Database and script kinds both use the database link icon; the language-specific script
		// kinds below use the script icon instead.
		case TTemplateKind.tTKind_Database:
		case TTemplateKind.tTKind_Script:
			return "DatabaseLink.png";
		case TTemplateKind.tTKind_PCB3DLibrary:
			return "Pcb3DLib.png";
		case TTemplateKind.tTKind_Melnotro_Script:
		case TTemplateKind.tTKind_TCL_Tcom:
		case TTemplateKind.tTKind_TCL_Script:
		case TTemplateKind.tTKind_Python_Package:
		case TTemplateKind.tTKind_Python_Script:
		case TTemplateKind.tTKind_JavaScript:
		case TTemplateKind.tTKind_Java_Package:
		case TTemplateKind.tTKind_Java_Script:
			return "Script.png";
		// Any kind not listed, including kinds added to the enum later, falls back to this icon
		// rather than failing.
		default:
			return "PLMPublishTemplate.png";
		}
	}
}
