namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels
{
	/// <summary>
	/// A row of the manual link dialog that is not matched yet: a double-click on it matches it.
	/// </summary>
	public interface IManualLink
	{
	}
}
