/*
 * Lets a type expose a WPF Brush as its display colour.
 */
using System.Windows.Media;

namespace Melnotro.Altimade.UI.Infrastructure;

public interface IColorSource
{
	Brush Color { get; }
}
