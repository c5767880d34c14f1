/*
 * Gives a display label for each template kind, accepting the enum or any value whose string
 * parses as one.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using RT = RT_Workspace;

namespace Melnotro.TemplateManager.Converters
{
	public class TemplateKindToStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var result = string.Empty;
			// When the value is null or does not parse as a kind, the empty result set above is
			// returned unchanged. The same happens for any kind without a case below.
			if (Enum.TryParse(value?.ToString(), out RT.TTemplateKind kind))
			{
				// For example tkOutputJob becomes "Output Job File" and tkLayerStack becomes
				// "Layerstack". The labels are fixed English strings and are not looked up through
				// the culture argument.
				switch (kind)
				{
					case RT.TTemplateKind.tkBOM:
						result = "BOM";
						break;
					case RT.TTemplateKind.tkSchematic:
						result = "Schematic";
						break;
					case RT.TTemplateKind.tkHarnessWiring:
						result = "Harness Wiring";
						break;
					case RT.TTemplateKind.tkHarnessLayout:
						result = "Harness Layout";
						break;
					case RT.TTemplateKind.tkDraftsmanSheet:
						result = "Draftsman Sheet";
						break;
					case RT.TTemplateKind.tkDraftsmanDocument:
						result = "Draftsman Document";
						break;
					case RT.TTemplateKind.tkProject:
						result = "Project";
						break;
					case RT.TTemplateKind.tkFootprint:
						result = "Footprint";
						break;
					case RT.TTemplateKind.tkSymbol:
						result = "Symbol";
						break;
					case RT.TTemplateKind.tkOutputJob:
						result = "Output Job File";
						break;
					case RT.TTemplateKind.tkPCB:
						result = "PCB";
						break;
					case RT.TTemplateKind.tkActiveBOM:
						result = "ActiveBOM Document";
						break;
					case RT.TTemplateKind.tkMultiBoardSchematic:
						result = "Multi-board Schematic";
						break;
					case RT.TTemplateKind.tkMultiBoardAssembly:
						result = "Multi-board Assembly";
						break;
					case RT.TTemplateKind.tkLayerStack:
						result = "Layerstack";
						break;
					case RT.TTemplateKind.tkCAMTastic:
						result = "CAM Document";
						break;
					case RT.TTemplateKind.tkDatabaseLib:
						result = "Database Lib File";
						break;
					case RT.TTemplateKind.tkDatabaseLink:
						result = "Database Link File";
						break;
					case RT.TTemplateKind.tkPcb3DLib:
						result = "PCB3D Library";
						break;
					case RT.TTemplateKind.tkScriptDSUnit:
						result = "Delphi Script Unit";
						break;
					case RT.TTemplateKind.tkScriptDSForm:
						result = "Delphi Script Form";
						break;
					case RT.TTemplateKind.tkScriptVBSUnit:
						result = "VB Script Unit";
						break;
					case RT.TTemplateKind.tkScriptVBSForm:
						result = "VB Script Form";
						break;
					case RT.TTemplateKind.tkScriptJSUnit:
						result = "Java Script Unit";
						break;
					case RT.TTemplateKind.tkScriptJSForm:
						result = "Java Script Form";
						break;
					case RT.TTemplateKind.tkScriptTclUnit:
						result = "TCL Script Unit";
						break;
					case RT.TTemplateKind.tkScriptBasUnit:
						result = "Basic Script Unit";
						break;
				}
			}

			return result;
		}

		#pragma warning disable SA1201, SA1516, SA1636, RS0016
		/// <summary>
		/// One-way converter; converting back always yields null, so bindings using it cannot write
		/// a label back into a kind.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
		#pragma warning restore SA1201, SA1516, SA1636, RS0016
	}
}
