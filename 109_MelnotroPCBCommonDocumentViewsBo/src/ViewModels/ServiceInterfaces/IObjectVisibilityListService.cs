/*
 * Internal service that brings the object visibility list into focus.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.ServiceInterfaces
{
	internal interface IObjectVisibilityListService
	{
		void BringIntoFocus();
	}
}
