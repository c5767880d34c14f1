using DXP;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Models
{
    /// <summary>
    /// A rule row bound to its board document, whose edits the panel runs between the PCB server's
    /// pre and post process.
    /// </summary>
    public class RulePrePostProcessDecorator : Rule
    {
        public RulePrePostProcessDecorator(ServerDocumentReference documentReference)
        {
            DocumentReference = documentReference;
        }

        public ServerDocumentReference DocumentReference { get; }
    }
}
