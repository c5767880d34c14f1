namespace Melnotro.Edp.Search.Common.Interfaces.Gui;

/// <summary>
/// A model-preview pane (symbols, footprints, simulation models) that the part search hosts; the
/// search's own views create and show the concrete panes.
/// </summary>
public interface IPreviewViewModel
{
}
