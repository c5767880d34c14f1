using System.Windows.Media;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels.PagesAndLayers
{
    /// <summary>
    /// Resolves a page view model to its current position, which the repository's page-indexed
    /// calls need.
    /// </summary>
    public interface IPageIndexInfo
    {
        int GetIndex(PageViewModel vm);
    }

	/// <summary>
	/// Color of a layer entry together with the palette it is chosen from.
	/// </summary>
	public interface ILayerColorSource
	{
		public Color Color { get; set; }
		public PageColorSet Palette { get; }
    }
	
	/// <summary>
	/// Page-side owner of layer view models; PageIndex and GetLayerIndex supply the positions
	/// repository calls need.
	/// </summary>
	public interface ILayerManager
    {
        int GetLayerIndex(PageLayer model);
        int PageIndex { get; }
        void SendPreviewInvalidateMessage();
        /// <summary>
        /// Refreshes other view models that wrap the given model so they show the change as well.
        /// </summary>
        void UpdateSameModels(PageLayer model);

        /// <summary>
        /// Adds layer to the page
        /// </summary>
        /// <param name="model">Model which should be added</param>
        void AddLayerToPage(PageLayerViewModel model);

        /// <summary>
        /// Removes layer from page
        /// </summary>
        /// <param name="model">Model which should be removed</param>
        void RemoveLayerFromPage(PageLayerViewModel model);
    }
}
