/*
 * Grid row source whose visibility can be read and set.
 */
namespace ConstraintsManager.UI.ViewModels.Common.GridSource;

public interface IRowSourceViewModel
{
    bool IsVisible { get; set; }
}
