/*
 * Names the two axes, width and height, for converters here.
 */
namespace Melnotro.Comments.UI.Utilities.Converters
{
    internal enum Dimention
    {
        Width,
        Height
    }
}
