/*
 * Code-behind for the part request properties dialog that applies the dialog theme and exposes two
 * commands. One command asks the PartRequestPropertiesViewModel in DataContext to validate an
 * edited grid cell. The other vetoes closing while that view model reports it cannot close.
 * Clicking the OK button sets DialogResult to true.
 */
using System.ComponentModel;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using DevExpress.Xpf.Grid;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Wpf.Utils;

namespace Plugins.PartRequests.Wpf
{
	/// <summary>
	/// Interaction logic for PartRequestPropertiesView.xaml
	/// </summary>
	public partial class PartRequestPropertiesView 
	{
		public PartRequestPropertiesView()
		{
			InitializeComponent();
			this.ApplyDialogsTheme();
			ValidateParameterCommand = new RelayCommand<GridCellValidationEventArgs>(DoValidateGridCellData);
			ClosingCommand = new RelayCommand<CancelEventArgs>(DoClosing);

			OkButton.Click += (s, e) => DialogResult = true;
		}

		public ICommand ValidateParameterCommand { get; }

		public ICommand ClosingCommand { get; }

		/// <summary>
		/// Does nothing unless the row is a StringItemWithID and the DataContext is the expected
		/// view model. A non-null message from the view model marks the cell invalid as a critical
		/// error and shows the message, while null leaves the cell valid.
		/// </summary>
		void DoValidateGridCellData(GridCellValidationEventArgs e)
		{
			var row = e.Row as StringItemWithID;
			var dataContext = DataContext as PartRequestPropertiesViewModel;
			if (dataContext is null || null == row)
			{
				return;
			}
			var message = dataContext.ValidateNewItemValue(row, e.Cell.Property, (string)e.Value);
			if (null != message)
			{
				e.IsValid = false;
				e.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
				e.ErrorContent = message;
			}
		}

		/// <summary>
		/// If the DataContext is not the expected view model, closing goes ahead.
		/// </summary>
		void DoClosing(CancelEventArgs e)
		{
			var datacontext = DataContext as PartRequestPropertiesViewModel;
			if (datacontext is not null && !datacontext.CanClose)
			{
				e.Cancel = true;
			}
		}
	}
}
