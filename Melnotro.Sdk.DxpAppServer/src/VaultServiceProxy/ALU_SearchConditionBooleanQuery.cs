using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// Conditions combined: every Must clause holds, no MustNot clause holds, and (when there are
    /// Should clauses and no Must clause) at least one Should clause holds.
    /// </summary>
    public class ALU_SearchConditionBooleanQuery : ALU_SearchCondition
    {
        public List<ALU_SearchConditionBooleanClause> Clauses { get; set; } = new List<ALU_SearchConditionBooleanClause>();
    }

    public class ALU_SearchConditionBooleanClause
    {
        public ALU_SearchCondition Condition { get; set; }

        public ALU_SearchConditionOccur Occur { get; set; }
    }

    public enum ALU_SearchConditionOccur
    {
        Must,
        Should,
        MustNot
    }
}
