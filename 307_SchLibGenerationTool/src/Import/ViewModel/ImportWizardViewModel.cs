using System.ComponentModel;
using DevExpress.Mvvm;
using SchLibGenerationTool.Common;

namespace SchLibGenerationTool.Import.ViewModel
{
    /// <summary>
    /// The import wizard over tab-separated text: each field of a line is a column, each column is
    /// read as one of the properties the wizard offers (a property is taken by one column at most),
    /// every value of a column must be valid for its property, and Finish gives the lines' values
    /// by property index.
    /// </summary>
    public abstract class ImportWizardViewModel : ViewModelBase
    {
        private readonly IMessenger messenger = new Messenger(false);

        protected ImportWizardViewModel(string inputData)
        {
            var properties = GetProperties().Select(m => new PropertyViewModel(m.Key, m.Value)).ToList();
            var notSet = new PropertyNotSetViewModel();
            var choices = new List<PropertyViewModel> { notSet };
            choices.AddRange(properties);

            var lines = string.IsNullOrEmpty(inputData) ? new string[0] : inputData.SplitIntoLines();
            var fields = lines.Select(m => m.Split('\t')).ToList();
            int columnCount = fields.Count == 0 ? 0 : fields.Max(m => m.Length);
            Columns = Enumerable.Range(0, columnCount).Select(i => new GridColumnViewModel(messenger, "Column" + (i + 1), choices, notSet)).ToList();
            Rows = fields.Select(m => new ImportRow(this, m)).ToList();
            messenger.Register<GridColumnPropertyChangedMessage>(this, OnColumnPropertyChanged);
        }

        public IList<GridColumnViewModel> Columns { get; }

        public IList<ImportRow> Rows { get; }

        public LineValuesCollection Lines { get; private set; } = new LineValuesCollection();

        public bool HasErrors => Rows.Any(row => Columns.Any(column => !string.IsNullOrEmpty(row[column.FieldName])));

        protected abstract Dictionary<string, int> GetProperties();

        protected abstract bool IsValid(int propertyIndex, string value);

        /// <summary>Selects each property on the column it was read from last time, where there is one.</summary>
        public void SetPropertyPositions(Dictionary<int, string> positions)
        {
            if (positions == null)
            {
                return;
            }
            foreach (var position in positions)
            {
                var column = Columns.FirstOrDefault(m => m.FieldName == position.Value);
                var property = column?.Properties.FirstOrDefault(m => m.Index == position.Key);
                if (property != null)
                {
                    column.SelectedProperty = property;
                }
            }
        }

        public Dictionary<int, string> GetPropertyPositions()
        {
            return Columns.Where(m => m.IsPropertySet).ToDictionary(m => m.SelectedProperty.Index, m => m.FieldName);
        }

        /// <summary>The lines' values of the columns read as a property, by that property's index.</summary>
        public void Finish()
        {
            var lines = new LineValuesCollection();
            foreach (var row in Rows)
            {
                var values = new LineValues();
                foreach (var column in Columns.Where(m => m.IsPropertySet))
                {
                    values.SetValue(column.SelectedProperty.Index, row.GetValue(column.FieldName));
                }
                lines.Add(values);
            }
            Lines = lines;
            RaisePropertyChanged(nameof(HasErrors));
        }

        private void OnColumnPropertyChanged(GridColumnPropertyChangedMessage message)
        {
            // A property is read from one column: the column that had it before gives it up.
            if (!message.Column.IsPropertySet)
            {
                return;
            }
            foreach (var other in Columns.Where(m => m != message.Column && m.SelectedProperty == message.Column.SelectedProperty))
            {
                other.ResetProperty();
            }
        }

        private string GetError(string fieldName, string value)
        {
            var column = Columns.FirstOrDefault(m => m.FieldName == fieldName);
            if (column == null || !column.IsPropertySet || IsValid(column.SelectedProperty.Index, value))
            {
                return string.Empty;
            }
            return $"'{value}' is not a valid {column.SelectedProperty.Name}";
        }

        /// <summary>A line of the import: its fields by column name, each with its error.</summary>
        public class ImportRow : IDataErrorInfo
        {
            private readonly ImportWizardViewModel owner;
            private readonly string[] fields;

            public ImportRow(ImportWizardViewModel owner, string[] fields)
            {
                this.owner = owner;
                this.fields = fields;
            }

            public string GetValue(string fieldName)
            {
                int index = owner.Columns.IndexOf(owner.Columns.First(m => m.FieldName == fieldName));
                return index < fields.Length ? fields[index].Trim() : string.Empty;
            }

            public string this[string columnName] => owner.GetError(columnName, GetValue(columnName));

            public string Error => string.Empty;
        }
    }
}
