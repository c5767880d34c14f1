// All logic works with user messages should be here in this class
// Do not use standard .NET call MessageBox.Show(), use methods in this execution context

using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using System.Runtime.CompilerServices;
using System.Windows;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.WSM.Dialogs.LibraryDialog.Helpers
{
	public static class Messages
	{              
		/// <summary>
		/// The caption is logged only when it holds non-whitespace text. The message is always
		/// logged before the modal box blocks.
		/// </summary>
		public static void ShowError(string argText, string argCaption = "")
		{
			if (!string.IsNullOrWhiteSpace(argCaption))
			{
				argCaption.Debug();
			}
			argText.Debug();

			MessageBox.Show(argText, argCaption, MessageBoxButton.OK, MessageBoxImage.Error);
		}
	}
}
