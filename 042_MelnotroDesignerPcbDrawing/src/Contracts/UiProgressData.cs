// The drawing designer's own progress data, which no file of the tree held: written from its callers in this part (what the
// UI service reports: the step's message).
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class UiProgressData
    {
        public string StatusMessage { get; set; }
    }
}
