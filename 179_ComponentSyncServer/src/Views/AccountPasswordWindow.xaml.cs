using System.Windows;
using ComponentSync.Server.ViewModels;

namespace ComponentSync.Server.Views;

/// <summary>
/// View for AccountPasswordWindow.
/// </summary>
public partial class AccountPasswordWindow
{
	/// <inheritdoc cref="AccountPasswordWindow"/>
	public AccountPasswordWindow()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// The event handler when the OK button is clicked.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnClick(object sender, RoutedEventArgs e)
	{
		// DialogResult is set before Close so ShowDialog returns true; the secure password is
		// copied into the view model, which must be the DataContext.
		this.DialogResult = true;
		((AccountPasswordViewModel) this.DataContext).Password = this.PasswordBox.SecurePassword;
		this.Close();
	}
}
