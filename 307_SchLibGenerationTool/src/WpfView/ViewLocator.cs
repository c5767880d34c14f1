/*
 * Creates the wizard windows with their view models and shows them modally. The import wizard is
 * seeded with clipboard text and with the property positions kept from the last accepted import,
 * and the symbol wizard has one form for interactive use and one for a target file.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using SchLibGenerationTool.Common;
using SchLibGenerationTool.Import.ViewModel;
using SchLibGenerationTool.Import.WpfView;
using SchLibGenerationTool.ViewModel;

namespace SchLibGenerationTool.WpfView
{
	public static class ViewLocator
	{
		/// <summary>
		/// Held across calls; null until an import is accepted, and a cancelled dialog leaves it
		/// unchanged.
		/// </summary>
		private static Dictionary<int, string> lastPropertyPositions;

		public static LineValuesCollection ShowDialogImportWizard()
		{
			var vm = new PinImportWizardViewModel(ClipboardProvider.ContainsText() ? ClipboardProvider.GetText() : null);
			vm.SetPropertyPositions(lastPropertyPositions);

			var win = new ImportWizardWindow { DataContext = vm };

			if (win.ShowDialog() == true)
			{
				lastPropertyPositions = vm.GetPropertyPositions();
				
				return vm.Lines;
			}

			return null;
		}

		public static bool ShowSymbolWizard(bool isVaultManaged)
		{
			var viewModel = new SymbolWizardViewModel(isVaultManaged);
			var win = new SymbolWizardWindow { DataContext = viewModel };
			return win.ShowDialog() == true;
		}

		public static bool ShowSymbolWizard(string fileName, int? pinCount)
		{
			var viewModel = new SymbolWizardViewModel(fileName, pinCount);
			var win = new SymbolWizardWindow { DataContext = viewModel };
			// The file-based form reports success only if the dialog was accepted and the target
			// file exists afterwards.
			return win.ShowDialog() == true && File.Exists(fileName);
		}
	}
}
