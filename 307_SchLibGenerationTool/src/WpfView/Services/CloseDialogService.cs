/*
 * Lets a view model close its dialog by setting DialogResult on the associated window to the given
 * result, which the dialog's caller then reads.
 */
using System.Windows;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI;

namespace SchLibGenerationTool.WpfView.Services
{
	internal class CloseDialogService : ServiceBase, SchLibGenerationTool.ViewModel.IClosable
	{
		private Melnotro.Controls.Wpf.Window Dialog => this.AssociatedObject as Melnotro.Controls.Wpf.Window;

		public void Close(bool result)
		{
			Dialog.DialogResult = result;
		}
	}
}
