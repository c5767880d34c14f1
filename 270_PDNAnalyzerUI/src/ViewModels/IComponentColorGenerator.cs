/*
 * Supplies a brush for a component identified by a string.
 */
using System.Windows.Media;

namespace PDNAnalyzer.UI.ViewModels;

public interface IComponentColorGenerator
{
    Brush GetColor(string component);
}
