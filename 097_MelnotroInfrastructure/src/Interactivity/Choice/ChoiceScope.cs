using System.Collections.Generic;
using System.Data;

namespace Melnotro.Infrastructure.Interactivity.Choice
{
    /// <summary>
    /// A question with a list of options and a table of details to show with it. The process that
    /// asks leaves the id of the picked option in SelectedOptionId (null when nothing was picked);
    /// DefaultAutomaticOptionId is the answer when the question is answered without the user.
    /// </summary>
    public class ChoiceScope
    {
        public ChoiceScope(string displayName, DataTable details, string description)
        {
            DisplayName = displayName;
            Details = details;
            Description = description;
        }

        public string DisplayName { get; }
        public DataTable Details { get; }
        public string Description { get; }
        public HelpTopic HelpTopic { get; set; }
        public IList<ChoiceOption> Options { get; } = new List<ChoiceOption>();
        public object DefaultAutomaticOptionId { get; set; }
        public object SelectedOptionId { get; set; }
    }
}
