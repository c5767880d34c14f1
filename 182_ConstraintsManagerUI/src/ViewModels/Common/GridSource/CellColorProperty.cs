/*
 * Selects which grid cell color is meant: background, decoration or font.
 */
namespace ConstraintsManager.UI.ViewModels.Common.GridSource;

public enum CellColorProperty
{
    BackgroundColor,
    DecorationColor,
    FontColor
}
