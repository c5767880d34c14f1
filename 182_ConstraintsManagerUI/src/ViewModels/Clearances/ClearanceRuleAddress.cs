/*
 * Names one clearance cell by its row and column scopes; ClearanceItemViewModel registers its
 * constraint's scope as the row and the cell scope as the column.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.ViewModels.Clearances
{
    public class ClearanceRuleAddress
    {
        /// <summary>
        /// Each read builds a new instance with both scopes null.
        /// </summary>
        public static ClearanceRuleAddress Empty => new ClearanceRuleAddress(null, null);

        public ClearanceRuleAddress(IScopeData row, IScopeData column)
        {
            Row = row;
            Column = column;
        }

        public IScopeData Row { get; set; }

        public IScopeData Column { get; set; }
    }
}
