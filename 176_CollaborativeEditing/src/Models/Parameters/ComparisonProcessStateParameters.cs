using CollaborativeEditing.Models.Processes;

namespace CollaborativeEditing.Models.Parameters
{
    /// <summary>
    /// The comparison in progress: its title and description, shown with the comparer's progress
    /// and a cancel.
    /// </summary>
    public class ComparisonProcessStateParameters : ProcessStateParameters
    {
        public ComparisonProcessStateParameters(string title, string description)
            : base(new ProcessModel(title, description, null, false, true, 190d, 100d))
        {
        }
    }
}
