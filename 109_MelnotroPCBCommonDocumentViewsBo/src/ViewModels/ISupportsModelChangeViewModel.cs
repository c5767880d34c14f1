/*
 * Lets a view model check and take a new model, optionally raising property changes.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public interface ISupportsModelChangeViewModel<in T>
	{
		bool CanSetModel(T model);
		void SetModel(T model, bool notifyPropertiesChanged = false);
	}
}
