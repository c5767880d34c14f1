/*
 * Base undo information that stores the data domain of a rule change, fixed at construction.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Undo.ModInfo;

namespace ConstraintsManager.UI.Undo
{
    public class RuleModificationInfoBase : IRuleModificationInfoBase
    {
        public RuleModificationInfoBase ( DataDomain domain )
        {
            Domain = domain;
        }

        public DataDomain Domain { get; }
    }
}
