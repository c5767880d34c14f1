/*
 * Message carrying a column key, a column name and a rule name beside the sender. The constructor
 * checks none of them, so receivers must handle null or empty strings.
 */
namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class SearchByColumnMessage : MessageBase
    {
        public SearchByColumnMessage(object sender, string columnKey, string columnName, string ruleName) : base(sender)
        {
            ColumnKey = columnKey;
            ColumnName = columnName;
            RuleName = ruleName;
        }

        public string ColumnKey { get; }
        public string ColumnName { get; }
        public string RuleName { get; }
    }
}
