// Stand-in for DevExpress's RowsContainer (DevExpress.Xpf.Grid): the row data of a level of shown rows.
using System.Collections.Generic;

namespace DevExpress.Xpf.Grid {
    public class RowsContainer {
        public RowsContainer(IReadOnlyList<RowData> items) {
            Items = items;
        }
        public IReadOnlyList<RowData> Items { get; }
    }
}
