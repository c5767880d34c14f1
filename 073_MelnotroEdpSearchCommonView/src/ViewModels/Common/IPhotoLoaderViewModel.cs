using System.Windows.Media;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Common;

/// <summary>
/// A loader of a photo shown with a tooltip.
/// </summary>
public interface IPhotoLoaderViewModel
{
    ImageSource Photo { get; }

    object PhotoTooltip { get; }
}
