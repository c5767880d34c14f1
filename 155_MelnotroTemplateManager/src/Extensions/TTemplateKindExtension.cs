/*
 * Maps each template kind to the file name of its icon image through a single switch. Kinds
 * without their own case fall to the default image, PLMPublishTemplate.png.
 */
using RT_Workspace;

namespace Melnotro.TemplateManager.Extensions;

public static class TTemplateKindExtension
{
	public static string ToIconFileName(this TTemplateKind templateKind)
	{
		switch (templateKind)
		{
		// Only a bare file name is returned; nothing here builds a path or checks that the image
		// exists.
		case TTemplateKind.tkBOM:
			return "BomTemplate.png";
		case TTemplateKind.tkSchematic:
			return "SchematicTemplate.png";
		case TTemplateKind.tkHarnessWiring:
			return "HarnessWirTemplate.png";
		case TTemplateKind.tkHarnessLayout:
			return "HarnessLdrTemplate.png";
		case TTemplateKind.tkDraftsmanSheet:
			return "DraftsmanSheetTemplate.png";
		case TTemplateKind.tkDraftsmanDocument:
			return "DraftsmanDocumentTemplate.png";
		case TTemplateKind.tkProject:
			return "ProjectTemplate.png";
		// Footprints reuse the PCB component image rather than an image named after the kind.
		case TTemplateKind.tkFootprint:
			return "PcbComponent.png";
		case TTemplateKind.tkSymbol:
			return "Symbol.png";
		case TTemplateKind.tkOutputJob:
			return "Outputjob.png";
		case TTemplateKind.tkPCB:
			return "PCB.png";
		case TTemplateKind.tkActiveBOM:
			return "ActiveBOM.png";
		case TTemplateKind.tkMultiBoardSchematic:
			return "MultiBoardSchematic.png";
		case TTemplateKind.tkMultiBoardAssembly:
			return "MultiBoardAssembly.png";
		case TTemplateKind.tkLayerStack:
			return "Layerstack.png";
		case TTemplateKind.tkCAMTastic:
			return "CAMTastic.png";
		// Database libraries use the database link icon; the script kinds below use the script icon
		// (script languages the host's kinds lack fall to the default icon).
		case TTemplateKind.tkDatabaseLib:
			return "DatabaseLink.png";
		case TTemplateKind.tkPcb3DLib:
			return "Pcb3DLib.png";
		// These three kinds share one image, so the case labels fall through to a single return.
		case TTemplateKind.tkScriptDSUnit:
		case TTemplateKind.tkScriptTclUnit:
		case TTemplateKind.tkScriptJSUnit:
			return "Script.png";
		// The default case covers every kind not listed above.
		default:
			return "PLMPublishTemplate.png";
		}
	}
}
