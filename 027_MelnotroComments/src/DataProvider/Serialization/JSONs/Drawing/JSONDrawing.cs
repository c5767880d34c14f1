/*
 * Root of the drawings JSON document, wrapping the array of drawing items.
 */
namespace Melnotro.Comments.DataProvider.Serialization.JSONs.Drawing
{
    public class JSONDrawing
    {
        public JSONDrawingItem[] Items { get; set; }
    }
}
