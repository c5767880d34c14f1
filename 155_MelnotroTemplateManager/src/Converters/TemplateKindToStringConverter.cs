using System;
using System.Globalization;
using System.Windows.Data;
using RT = RT_Workspace;

namespace Melnotro.TemplateManager.Converters
{
	public class TemplateKindToStringConverter : IValueConverter
	{
		/// <summary>
		/// Unparsed input and kinds without a case here give an empty label, because the result
		/// starts empty and has no default branch.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var result = string.Empty;
			if (Enum.TryParse(value?.ToString(), out RT.TTemplateKind kind))
			{
				switch (kind)
				{
					case RT.TTemplateKind.cTTemplateKindBOM:
						result = "BOM";
						break;
					case RT.TTemplateKind.cTTemplateKindSchematic:
						result = "Schematic";
						break;
					case RT.TTemplateKind.cTTemplateKindHarnessWiring:
						result = "Harness Wiring";
						break;
					case RT.TTemplateKind.cTTemplateKindHarnessLayout:
						result = "Harness Layout";
						break;
					case RT.TTemplateKind.cTTemplateKindDraftsmanSheet:
						result = "Draftsman Sheet";
						break;
					case RT.TTemplateKind.cTTemplateKindDraftsmanDocument:
						result = "Draftsman Document";
						break;
					case RT.TTemplateKind.cTTemplateKindProject:
						result = "Project";
						break;
					case RT.TTemplateKind.cTTemplateKindFootprint:
						result = "Footprint";
						break;
					case RT.TTemplateKind.cTTemplateKindSymbol:
						result = "Symbol";
						break;
					case RT.TTemplateKind.cTTemplateKindOutputJob:
						result = "Output Job File";
						break;
					case RT.TTemplateKind.cTTemplateKindPCB:
						result = "PCB";
						break;
					case RT.TTemplateKind.cTTemplateKindActiveBOM:
						result = "ActiveBOM Document";
						break;
					case RT.TTemplateKind.cTTemplateKindMultiBoardSchematic:
						result = "Multi-board Schematic";
						break;
					case RT.TTemplateKind.cTTemplateKindMultiBoardAssembly:
						result = "Multi-board Assembly";
						break;
					case RT.TTemplateKind.cTTemplateKindLayerStack:
						result = "Layerstack";
						break;
					case RT.TTemplateKind.cTTemplateKindCAMDocument:
						result = "CAM Document";
						break;
					case RT.TTemplateKind.cTTemplateKindDBLib:
						result = "Database Lib File";
						break;
					case RT.TTemplateKind.cTTemplateKindDBLink:
						result = "Database Link File";
						break;
					case RT.TTemplateKind.cTTemplateKindPcb3DLib:
						result = "PCB3D Library";
						break;
					case RT.TTemplateKind.cTTemplateKindDelphiUnit:
						result = "Delphi Script Unit";
						break;
					case RT.TTemplateKind.cTTemplateKindDelphiForm:
						result = "Delphi Script Form";
						break;
					case RT.TTemplateKind.cTTemplateKindVBSUnit:
						result = "VB Script Unit";
						break;
					case RT.TTemplateKind.cTTemplateKindVBSForm:
						result = "VB Script Form";
						break;
					case RT.TTemplateKind.cTTemplateKindJSUnit:
						result = "Java Script Unit";
						break;
					case RT.TTemplateKind.cTTemplateKindJSForm:
						result = "Java Script Form";
						break;
					case RT.TTemplateKind.cTTemplateKindTclUnit:
						result = "TCL Script Unit";
						break;
					case RT.TTemplateKind.cTTemplateKindBasUnit:
						result = "Basic Script Unit";
						break;
				}
			}

			return result;
		}

		#pragma warning disable SA1201, SA1516, SA1636, RS0016
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
		#pragma warning restore SA1201, SA1516, SA1636, RS0016
	}
}
