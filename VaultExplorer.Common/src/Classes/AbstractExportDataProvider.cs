using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Edp.Classes.Notifications;
using Melnotro.Edp.Classes.Utils;
using VaultExplorer.Common.EventArguments;

namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// The rows of a grid's export: the columns asked for are loaded first, then each row of the source
    /// is made of its cells' texts in those columns (the subclass gives a cell's text by column caption),
    /// and the rows are handed to the export's data handler.
    /// </summary>
    public abstract class AbstractExportDataProvider<T>
    {
        private EventHandler<DataSourceEventArgs> processDataEventHandler;
        private IList<string> columns = new List<string>();

        protected void Initialize(EventHandler<DataSourceEventArgs> processDataEventHandler)
        {
            this.processDataEventHandler = processDataEventHandler;
        }

        public virtual Task LoadData(IList<string> columns)
        {
            this.columns = columns ?? new List<string>();
            return Task.CompletedTask;
        }

        protected void ProcessData(IList<T> source)
        {
            var rows = new SafeInterfaceList();
            foreach (var component in source ?? new List<T>())
            {
                if (component == null)
                    continue;
                var row = new EDMS_DictionaryWideString();
                foreach (var column in columns)
                    row.NewPair(column, GetOptionValueByName(component, column), out _);
                rows.Add_ISafeInterfaceList(row);
            }
            processDataEventHandler?.Invoke(this, new DataSourceEventArgs { Data = rows });
        }

        protected abstract string GetOptionValueByName(T component, string columnName);
    }
}
