// The drawing designer's own UI service, which the designer hands its parts through composition: written from its callers
// in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public interface IUiService
    {
        /// <summary>
        /// Reports a step of a long operation: its message and how many of the total are done.
        /// </summary>
        void ReportProgress(UiProgressData progressData, string message, int totalCount, int processedCount);
    }
}
