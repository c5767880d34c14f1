/*
 * Drawing tool lifecycle: start, end, cancel or release, plus its change flag and result.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools
{
    public interface IDrawingTool
    {
        void CancelTool();

        void EndTool();

        DrawingToolResult GetResult();

        bool IsChanged { get; }

        void ReleaseTool();

        void StartTool();
    }
}
