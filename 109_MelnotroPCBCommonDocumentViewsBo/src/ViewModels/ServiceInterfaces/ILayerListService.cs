/*
 * Internal list service that focuses content, brings the list into focus, and tests whether the
 * selection can be edited.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.ServiceInterfaces
{
	internal interface ILayerListService
	{
		void FocusTo(object content);

		void BringIntoFocus();

		bool CanEditSelected(object param);
	}
}
