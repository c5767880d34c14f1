/*
 * Lets the user pick a net from a filterable grid. Init copies the nets into a DataTable,
 * pre-checks a default or ground net and binds a filtered view. Each change to a filter control
 * rebuilds that view through UpdateView and GetFilteredView. Check state lives in the table rows,
 * so it survives refiltering. The cell handlers clear the previously checked row when a check box
 * changes, and GetPickedNetName reads the answer from the whole table.
 */
namespace PDNAnalyzer.Implementation.Editors
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;

    using PDNA.Common;
    using PDNA.DataModel;
    using PDNAnalyzer.CommonControl;

    public partial class PickNetEditor : UserControl
    {
        /// <summary>
        /// The row whose check box was last set, by Init or by the user; the next check box change
        /// clears it. Null until something is checked.
        /// </summary>
        private DataRow lastCheckedRow;
        private DataTable table;

        public PickNetEditor()
        {
            this.InitializeComponent();
        }

        public Button CancelButton
        {
            get { return this.cancelButton; }
        }

        public Button AcceptButton
        {
            get { return this.okButton; }
        }

        /// <summary>
        /// Makes user text literal inside a RowFilter LIKE pattern: wildcard and bracket characters
        /// are wrapped in brackets and single quotes are doubled, e.g. A*B's becomes A[*]B''s.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder builder = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                {
                    builder.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    builder.Append("''");
                }
                else
                {
                    builder.Append(ch);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Joins only the enabled clauses with " And ". With none enabled the filter is empty and
        /// every row shows. Example: (true, true, 3, "VDD") gives "PlaneNet = true And PinCount &gt;=
        /// '3' And Name LIKE '*VDD*'".
        /// </summary>
        private DataView GetFilteredView(bool connectedPolyOnly, bool filterByMinPins, int minPins, string nameFilter)
        {
            string filterStr = "";

            if (connectedPolyOnly)
            {
                filterStr += string.Format("{0} = true", "PlaneNet");
            }

            if (filterByMinPins)
            {
                string countStr = string.Format("{0} >= '{1}'", "PinCount", minPins.ToString());
                if (string.IsNullOrEmpty(filterStr))
                {
                    filterStr = countStr;
                }
                else
                {
                    filterStr = filterStr + " And " + countStr; 
                }
            }

            if(!string.IsNullOrWhiteSpace(nameFilter))
            {
                string nameStr = string.Format("{0} LIKE '*{1}*'", "Name", EscapeLikeValue(nameFilter));
                if (string.IsNullOrEmpty(filterStr))
                {
                    filterStr = nameStr;
                }
                else
                {
                    filterStr = filterStr + " And " + nameStr;
                }
            }

            // A new view over the same table is built each time, so check marks set under one
            // filter are still present under the next.
            DataView filterView = new DataView(this.table)
            {
                RowFilter = filterStr,
                Sort = "Name ASC"
            };

            return filterView;
        }

        public void Init(IEnumerable<NetObject> netList, string defaultNet, bool pickingGND, bool filterByMinPins, string netNameFilter)
        {
            // On a first call the table is still null, so the CheckedChanged handlers fired by
            // these assignments skip UpdateView.
            this.filterByConnectPolyCheckBox.Checked = pickingGND;
            this.filterByMinCountCheckBox.Checked = filterByMinPins;

            this.table = new DataTable();

            // Column order is relied on: rows are filled and read by index 0 to 4, and the grid
            // columns configured below follow the same order.
            this.table.Columns.Add("[X]", typeof(bool));
            this.table.Columns.Add("Name", typeof(string));
            this.table.Columns.Add("PinCount", typeof(int));
            this.table.Columns.Add("PlaneNet", typeof(bool));
            this.table.Columns.Add("Object", typeof(NetObject));

            foreach (NetObject netObj in netList)
            {
                string netName = netObj.Name;

                DataRow row = this.table.NewRow();
                row[0] = false;
                row[1] = netObj.Name;
                row[2] = netObj.Connections;
                row[3] = netObj.ConnectWithPolyAndPlanes;
                row[4] = netObj;

                this.table.Rows.Add(row);

                // A non-blank defaultNet takes precedence and must match the name exactly. Only
                // without one does ground picking check a net named GND or Ground, in any letter
                // case. Each match is checked, and lastCheckedRow keeps the last one.
                if(!string.IsNullOrWhiteSpace(defaultNet))
                {
                    // Pick default net first
                    if (netName == defaultNet)
                    {
                        lastCheckedRow = row;
                        row[0] = true;
                    }
                }
                else if (pickingGND)
                {
                    // Pick "GND" when defaultNet is null or empty
                    if (string.Equals(netName, "GND", StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(netName, "Ground", StringComparison.OrdinalIgnoreCase))
                    {
                        lastCheckedRow = row;
                        row[0] = true;
                    }
                }
            }

            // Setting these fires FilterControlStatusChanged, which rebuilds the view now that the
            // table exists.
            if( !string.IsNullOrWhiteSpace(netNameFilter) )
            {
                this.filterCheckBox.Checked = true;
                this.filterTextBox.Text = netNameFilter;
            }

            UpdateView();

            // Columns are configured after binding because the grid generates them from the view's
            // table columns; only the check box column stays editable.
            dataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridView.Columns[0].ReadOnly = false;

            dataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridView.Columns[1].ReadOnly = true;

            dataGridView.Columns[2].Visible = false;    // connection count
            dataGridView.Columns[3].Visible = false;    // connect with planes or poly
            dataGridView.Columns[4].Visible = false;    // NetObj

            dataGridView.CurrentCellDirtyStateChanged += new EventHandler(this.DataGridView_CurrentCellDirtyStateChanged);
            dataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.DataGridView_CellValueChanged); 
        }

        private void DataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView.Rows[e.RowIndex].DataBoundItem != null)
            {
                DataRow row = ((DataRowView)dataGridView.Rows[e.RowIndex].DataBoundItem).Row;

                // Only the check box column matters: the previous row is cleared and the changed
                // row becomes the new last row, so checking B while A is checked leaves only B
                // checked.
                if (e.ColumnIndex == 0)
                {
                    if (lastCheckedRow != null)
                    {
                        // Uncheck the last checked row
                        lastCheckedRow[e.ColumnIndex] = false;
                    }

                    lastCheckedRow = row;
                }
            }
        }

        private void UpdateView()
        {
            if(this.table != null)
            {
                int pinCount;
                string matchString;
                StringUtils.TryParseIntString(this.filterConnectionTextBox.Text, out pinCount, out matchString);
                // The count clause is used only when its box is checked and the parsed count is
                // above zero, e.g. 0 turns it off. The name text is passed only when its box is on
                // and the text box reports it valid; otherwise an empty string disables that
                // clause.
                DataView filterView = GetFilteredView(this.filterByConnectPolyCheckBox.Checked, this.filterByMinCountCheckBox.Checked && pinCount > 0, pinCount, (this.filterCheckBox.Checked && this.filterTextBox.IsValid()) ? this.filterTextBox.Text : "");
                this.dataGridView.DataSource = filterView;    
            }
        }

        //Use event handler from CellContentClick would cause commit response lag.
        private void DataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.dataGridView.CurrentCell is DataGridViewCheckBoxCell)
            {
                // Committing right away makes CellValueChanged fire as soon as a check box is
                // clicked, instead of when the cell loses focus.
                this.dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        public string GetPickedNetName()
        {
            // Requires Init first. Scans the whole table, not the filtered view, so a checked net
            // hidden by the filter is still returned. The first checked row in insertion order
            // wins, and an empty string means none.
            foreach (DataRow row in this.table.Rows)
            {
                if (Convert.ToBoolean(row[0]))
                {
                    return Convert.ToString(row[1]);
                }
            }
            
            return "";
        }

        private void FilterControlStatusChanged(object sender, EventArgs e)
        { 
            UpdateView();
        }
    }
}
