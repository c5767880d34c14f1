using System;
using System.Collections.Generic;
using Rt_EDMS;
using VaultExplorer.Common.EventArguments;

namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// A grid's data as the host's export asks for it: the grid's columns (caption, shown) set by the
    /// view model, and the rows of the columns the host names, loaded by the view model (OnGetData)
    /// and handed to the host's exporter.
    /// </summary>
    public class GridViewDataProvider : IEDMS_GridDataProvider
    {
        private IEDMS_DictionaryWideString columns;

        /// <summary>The captions of the columns asked for, and the handler the rows go to.</summary>
        public event Action<List<string>, EventHandler<DataSourceEventArgs>> OnGetData;

        public void SetColumns(IEDMS_DictionaryWideString columns) => this.columns = columns;

        public IEDMS_DictionaryWideString GetColumns() => columns;

        public void GetData(IEDMS_DictionaryWideString argColumns, IEDMS_GridDataExporter argExporter)
        {
            var names = new List<string>();
            for (int i = 0, count = DXP.EdmsExtensions.GetCount(argColumns); i < count; i++)
            {
                if (DXP.EdmsExtensions.Get(argColumns, i) is IEDMS_PairWideString pair)
                    names.Add(pair.GetKey());
            }
            OnGetData?.Invoke(names, (sender, e) => argExporter.ExportData(e.Data));
        }
    }
}
