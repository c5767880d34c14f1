namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels
{
	/// <summary>
	/// A matched row of the manual link dialog: a double-click on it takes the match apart.
	/// </summary>
	public interface IManualMatched
	{
	}
}
