/*
 * Internal contract for something that can be cancelled through Cancel.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.ServiceInterfaces
{
	internal interface ICancelable
	{
		void Cancel();
	}
}
