/*
 * DataTable of nets for selection: each row holds power and reference check flags, the name, a
 * poly-connection flag, a pin count and the NetObject itself. SetData rebuilds the rows and checks
 * the given power and reference nets. GetFilteredView returns a name-sorted DataView restricted by
 * a row-filter expression. GetCheckedPowerAndRefNet reads the checked nets back. Only the PWR and
 * REF columns are left writable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PDNA.DataModel;

namespace PDNAnalyzer.Data
{
    class NetDataTable : System.Data.DataTable
    {
        // column for if this net will be used as a powernet
        DataColumn pwrColumn = new DataColumn("PWR", typeof(bool));
        /// <summary>
        /// Column names exposed for callers; they match the names the columns are created with.
        /// </summary>
        public static readonly string PWR = "PWR";

        // column for if this net will be used as a refnet
        DataColumn refColumn = new DataColumn("REF", typeof(bool));
        public static readonly string REF = "REF";

        // column for displayed name of the net
        DataColumn nameColumn = new DataColumn("Name", typeof(string));

        // column indicating if the net has polys to connect with planes in HFSS
        DataColumn connectPolyColumn = new DataColumn("ConnectWithPolyAndPlanes", typeof(bool));

        // column fot the quantity of pin connections of the net
        DataColumn pinCountColumn = new DataColumn("Connections", typeof(int));

        // back reference to the C# net-object
        DataColumn objectRefColumn = new DataColumn("Net", typeof(NetObject));
        public static readonly string NET = "Net";

        /// <summary>
        /// Columns are added in the order PWR, REF, Name, ConnectWithPolyAndPlanes, Connections,
        /// Net.
        /// </summary>
        public NetDataTable()
        {
            Columns.Add(pwrColumn);
            Columns.Add(refColumn);
            Columns.Add(nameColumn);
            Columns.Add(connectPolyColumn);
            Columns.Add(pinCountColumn);
            Columns.Add(objectRefColumn);

            pwrColumn.ReadOnly = false;
            refColumn.ReadOnly = false;
            nameColumn.ReadOnly = true;

            connectPolyColumn.ReadOnly = true;
            connectPolyColumn.ColumnMapping = MappingType.Hidden;

            pinCountColumn.ReadOnly = true;
            pinCountColumn.ColumnMapping = MappingType.Hidden;

            objectRefColumn.ColumnMapping = MappingType.Hidden;
            objectRefColumn.ReadOnly = true;
        }

        public NetDataTable(List<NetObject> nets)
            : this()
        {
            // Starts with nothing checked; null matches no row unless a net in the list is itself
            // null.
            SetData(nets, null, null);
        }

        // set the rows of data - basically a second constructor
        public void SetData(List<NetObject> nets, NetObject checkedPowerNet, NetObject checkRefNet)
        {
            // Clearing first makes repeated calls replace the rows instead of appending to them.
            Rows.Clear();
            foreach (NetObject net in nets)
            {
                DataRow row = NewRow();
                // Only rows whose net equals the passed power or reference net are checked;
                // passing null leaves that column unchecked.
                row[pwrColumn] = net == checkedPowerNet;
                row[refColumn] = net == checkRefNet;
                row[nameColumn] = net.Name;
                row[connectPolyColumn] = net.ConnectWithPolyAndPlanes;
                row[pinCountColumn] = net.Connections;
                row[objectRefColumn] = net;
                Rows.Add(row);
            }
        }

        public void SetRefColumnVisible(bool visible)
        {
            // Hidden and Element switch the REF column's mapping without removing it from the
            // table.
            if (!visible)
                refColumn.ColumnMapping = MappingType.Hidden;
            else
                refColumn.ColumnMapping = MappingType.Element;
        }

        // return the work NetObject for the specific row
        public NetObject GetNetFromRow(int index)
        {
            // index must be within Rows.
            DataRow row = Rows[index];
            return GetNetFromRow(row);
        }

        public NetObject GetNetFromRow(DataRow row)
        {
            if (row != null)
            {
                // The as cast yields null if the cell does not hold a NetObject.
                return row[objectRefColumn] as NetObject;
            }
            return null;
        }

        // search for row in datatable given a net object
        public DataRow FindRow(NetObject netobj)
        {
            // Returns the first row whose stored net equals netobj, or null when netobj is null or
            // no row matches.
            DataRow row = null;
            if (netobj != null)
                foreach (DataRow r in Rows)
                    if (GetNetFromRow(r) == netobj)
                        return r;
            return row;
        }

        // Create a filtered view on the datatable
        public DataView GetFilteredView(bool connectedPolyOnly, bool filterByMinPins, int minPins, string nameFilter)
        {
            // Conditions are joined with And. For example, poly-only, minPins 3 and name "VCC"
            // give "ConnectWithPolyAndPlanes = true And Connections >= '3' And Name LIKE '*VCC*'".
            string filter = "";

            if(connectedPolyOnly)
                filter += string.Format("{0} = true", connectPolyColumn.ColumnName);                               

            if(filterByMinPins)
            {
                string cond = string.Format("{0} >= '{1}'", pinCountColumn.ColumnName, minPins.ToString());
                if (string.IsNullOrEmpty(filter))
                    filter = cond;
                else
                    filter += " And " + cond;
            }

            if(!string.IsNullOrWhiteSpace(nameFilter))
            {
                // The name is wrapped in * wildcards to match substrings, and is escaped first so
                // that user characters stay literal.
                string cond = string.Format("{0} LIKE '*{1}*'", nameColumn.ColumnName, EscapeLikeValue(nameFilter));
                if (string.IsNullOrEmpty(filter))
                    filter = cond;
                else
                    filter += " And " + cond;
            }

            DataView dv = new DataView(this);
            // An empty filter string leaves every row visible.
            dv.RowFilter = filter;
            dv.Sort = nameColumn.ColumnName + " ASC";

            return dv;
        }

        // escape quotes and wildcard characters for a LIKE expression of a row filter
        private static string EscapeLikeValue(string value)
        {
            // Wildcard and bracket characters are wrapped in brackets, and quotes are doubled. For
            // example, a*b becomes a[*]b and O'x becomes O''x.
            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    escaped.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    escaped.Append("''");
                else
                    escaped.Append(ch);
            }
            return escaped.ToString();
        }

        public bool RefColumnReadOnly
        {
            get
            {
                return refColumn.ReadOnly;
            }
            set
            {
                refColumn.ReadOnly = value;
            }
        }   

        public void GetCheckedPowerAndRefNet(ref NetObject powerNet, ref NetObject refNet)
        {
            // Both outputs are null when no row is checked; if several rows are checked, the last
            // one wins.
            powerNet = null;
            refNet = null;
            foreach(DataRow row in Rows)
            {
                if (Convert.ToBoolean(row[pwrColumn.ColumnName]))
                {
                    powerNet = GetNetFromRow(row);
                }
                if (Convert.ToBoolean(row[refColumn.ColumnName]))
                {
                    refNet = GetNetFromRow(row);
                }
            }
        }
    }
}
