/*
 * A bindable search choice for one column: its display name, the RuleType it belongs to and a
 * property key, each set through the base Set.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.UI.Models
{
    public class SearchByColumnModel : NotifyPropertyChangedBase
    {
        private string columnName;
        private RuleType ruleType;
        private string propertyKey;

        public string ColumnName
        {
            get => columnName;

            set => Set(ref columnName, value);
        }

        public RuleType RuleType
        {
            get => ruleType;

            set => Set(ref ruleType, value);
        }

        public string PropertyKey
        {
            get => propertyKey;

            set => Set(ref propertyKey, value);
        }
    }
}
