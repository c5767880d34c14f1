using System;
using ComponentSync.Core.Configuration;
using DevExpress.Xpf.Grid;

namespace ComponentSync.Server.ViewModels.Preview
{
    /// <summary>
    /// The grid's request for the value of an unbound cell, with the component of its row.
    /// </summary>
    public class UnboundDataEventArgs : EventArgs
    {
        private readonly GridColumnDataEventArgs args;

        public UnboundDataEventArgs(GridColumnDataEventArgs args, ComponentViewModel component)
        {
            this.args = args;
            Component = component;
        }

        public ComponentViewModel Component { get; }

        public bool IsGetData => args.IsGetData;

        public string FieldName => args.Column.FieldName;

        public object Value
        {
            get => args.Value;
            set => args.Value = value;
        }
    }

    /// <summary>
    /// A table whose data could not be loaded (with the error's text), or loads again (no text).
    /// </summary>
    public class DataSourceTableErrorEventArgs : EventArgs
    {
        public DataSourceTableErrorEventArgs(DataSourceTable table, string errorText)
        {
            Table = table;
            ErrorText = errorText;
        }

        public DataSourceTable Table { get; }

        public string ErrorText { get; }
    }
}
