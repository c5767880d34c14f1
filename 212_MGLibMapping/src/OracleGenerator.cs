/*
 * Reads footprint, component and pin-mapping data from an Oracle database for the Generator base
 * class, and writes mapping rows as comma-separated lines. ConnectToDB creates the single
 * connection held in the connection field. Every read method uses that field, so ConnectToDB must
 * have opened it first. Disconnect closes the connection and clears the field, and the finalizer
 * calls Disconnect too. InternalReadFootCatalog fills FootCatalog with number-to-partition pairs,
 * and InternalReadComponentData passes each component row to AddToDictionary.
 * ReadPartAndMappingData runs a query supplied by the caller and expands each row using the
 * component elements and footprint catalog it is given. GetTableModel looks up the table and
 * column stored for one parameter name.
 */
using PCB;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System;

namespace MGLibMapping
{
  class OracleGenerator : Generator
  {
    /// <summary>
    /// Null until ConnectToDB runs and again after Disconnect; while it is non-null, ConnectToDB
    /// will not create a second connection.
    /// </summary>
    private Oracle.ManagedDataAccess.Client.OracleConnection connection;

    /// <summary>
    /// Runs once before the first instance is created, so these settings are in place before any
    /// OracleConnection opens.
    /// </summary>
    static OracleGenerator()
    {
      //Disable load balancing and HA events for Oracle driver to work on .NET (prevents hang while connecting to a database)
      Oracle.ManagedDataAccess.Client.OracleConfiguration.LoadBalancing = false;
      Oracle.ManagedDataAccess.Client.OracleConfiguration.HAEvents = false;
    }

    public OracleGenerator()
    {
    }

    //Class destructor.
    ~OracleGenerator()
    {
      // Releases the connection when the object is collected without an explicit Disconnect call.
      Disconnect();
    }

    /// <summary>
    /// Marshalled for COM callers as a one-byte boolean with BSTR strings. Returns true only when
    /// the connection opens and the version query yields a non-empty banner. Any exception is
    /// caught, its message is placed in errorMessage, and the method returns false. The connection
    /// field is assigned before Open, so it stays set even when Open throws.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public override bool ConnectToDB([In, MarshalAs(UnmanagedType.BStr)] string host,
                                    [In, MarshalAs(UnmanagedType.BStr)] string port,
                                    [In, MarshalAs(UnmanagedType.BStr)] string database,
                                    [In, MarshalAs(UnmanagedType.BStr)] string userName,
                                    [In, MarshalAs(UnmanagedType.BStr)] string password,
                                    [MarshalAs(UnmanagedType.BStr)] out string errorMessage)
    {
      errorMessage = null;

      // A call made while a connection exists returns false with errorMessage still null and keeps
      // the existing connection.
      if (connection != null)
      {
        return false;
      }

      string version = string.Empty;
      // The data source uses the host:port/service form. For example, host db1, port 1521 and
      // database ORCL give db1:1521/ORCL, with a 30 second connect timeout.
      string connectionString = string.Format("user id={0};password={1};data source={2}:{3}/{4};connection timeout=30", userName, password, host, port, database);
      connection = new Oracle.ManagedDataAccess.Client.OracleConnection(connectionString);

      using (Oracle.ManagedDataAccess.Client.OracleCommand cmd = connection.CreateCommand())
      {
        try
        {
          connection.Open();
          cmd.CommandText = "SELECT BANNER FROM V$VERSION WHERE BANNER LIKE 'Oracle%'";

          Oracle.ManagedDataAccess.Client.OracleDataReader r = cmd.ExecuteReader();
          // When several banner rows match, the last non-empty one is kept; only whether it is
          // empty affects the result.
          while (r.Read())
          {
            if (!string.IsNullOrEmpty(r.GetString(0)))
            {
              version = r.GetString(0);
            }
          }

          r.Close();
          r.Dispose();
          return !string.IsNullOrEmpty(version);
        }
        catch (Exception ex)
        {
          errorMessage = ex.Message;
          return false;
        }
      }
    }

    public override void Disconnect()
    {
      if (connection != null)
      {
        connection.Close();
        connection.Dispose();
        connection = null;
      }
    }

    /// <summary>
    /// The join on snr reads only numbers present in both te_130 and te_pack. Rows with a null in
    /// either column are skipped. When a number repeats, the later row overwrites the partition, so
    /// the last row read decides it.
    /// </summary>
    protected override void InternalReadFootCatalog(IHandler_Status handler)
    {
      string sql = "SELECT te.snr, te.partition " +
                   "from te_130 te, te_pack e2 " +
                   "where te.snr=e2.snr";

      Oracle.ManagedDataAccess.Client.OracleCommand cmd = connection.CreateCommand();
      cmd.CommandText = sql;

      Oracle.ManagedDataAccess.Client.OracleDataReader r = cmd.ExecuteReader();
      while (r.Read())
      {
        if (!r.IsDBNull(0) && !r.IsDBNull(1))
        {
          string comp_number = r.GetString(0);
          if (handler != null)
          {
            handler.Set_StatusText1("Reading footprint " + comp_number + " from DB");
          }
          string partition = r.GetString(1);
          if (FootCatalog.ContainsKey(comp_number))
          {
            FootCatalog[comp_number] = partition;
          }
          else
          {
            FootCatalog.Add(comp_number, partition);
          }
        }
      }

      r.Close();
      r.Dispose();
    }

    protected override void InternalReadComponentData(IHandler_Status handler)
    {
      // Every TR_SNR_BAUST row is read, and the left joins turn missing symbol, manufacturer or
      // supplier data into nulls, which become empty strings below. Each SUBSTR(x, 7, 50) drops
      // the first six characters and keeps up to 50 more; a 10-character id keeps characters 7 to
      // 10.
      string sql = "SELECT SUBSTR(trb.OBJ_ID, 7, 50), " +
                          "bst.PARTITION, " +
                          "bst.HKP_BLOB_OBJ, " +
                          "mfgpt.PARTNUMBER, " +
                          "SUBSTR(mfgpt.MFGREF, 7, 50), " +
                          "SUBSTR(spl.SUPREF, 7, 50) " +
                   "FROM TR_SNR_BAUST trb " +
                   "LEFT JOIN TE_BAUST bst ON trb.BAUST = bst.OBJ_ID " +
                   "LEFT JOIN TR_SNR_MFP trmfp ON trb.OBJ_ID = trmfp.OBJ_ID " +
                   "LEFT JOIN TE_MFGPT mfgpt ON trmfp.REF_MFP = mfgpt.OBJ_ID " +
		               "LEFT JOIN TR_MPSUPLST spl ON trmfp.REF_MFP = spl.OBJ_ID";

      Oracle.ManagedDataAccess.Client.OracleCommand cmd = connection.CreateCommand();
      cmd.CommandText = sql;
      // A value of -1 makes the provider fetch the whole LOB along with the row.
      cmd.InitialLOBFetchSize = -1;
      Oracle.ManagedDataAccess.Client.OracleDataReader r = cmd.ExecuteReader();

      while (r.Read())
      {
        string comp_number = r.GetString(0);
        if (handler != null)
        {
          handler.Set_StatusText1("Reading component " + comp_number + " from DB");
        }
        string comp_partition = string.Empty;
        if (!r.IsDBNull(1))
        {
          comp_partition = r.GetString(1);
        }
        string blob_content = string.Empty;
        if (!r.IsDBNull(2))
        {
          Stream blobStream = (Stream)r.GetOracleBlob(2);
          long streamLength = (long)blobStream.Length;
          byte[] Blob = new byte[streamLength];
          blobStream.Read(Blob, 0, Convert.ToInt32(streamLength));
          // The blob bytes are decoded as UTF-8 text and passed on as the symbol content.
          blob_content = System.Text.Encoding.UTF8.GetString(Blob);
        }
        string comp_mfg = string.Empty;
        if (!r.IsDBNull(3))
        {
          comp_mfg = r.GetString(3);
        }
        string comp_mfgpartnumber = string.Empty;
        if (!r.IsDBNull(4))
        {
          comp_mfgpartnumber = r.GetString(4);
        }
        string comp_supplier = string.Empty;
        string comp_supplierpartnumber = string.Empty;
        if (!r.IsDBNull(5))
        {
          // "A:B" gives supplier A and part number B, and "A" gives supplier A with an empty part
          // number. Anything after a second colon is ignored.
          string[] subsplstring = r.GetString(5).Split(':');
          comp_supplier = subsplstring.Length > 0 ? subsplstring[0] : string.Empty;
          comp_supplierpartnumber = subsplstring.Length > 1 ? subsplstring[1] : string.Empty;
        }
        // The supplier part number is passed before the supplier name in this argument order.
        AddToDictionary(comp_number, comp_partition, blob_content, comp_mfg, comp_mfgpartnumber, comp_supplierpartnumber, comp_supplier);
      }

      r.Close();
      r.Dispose();
    }

    /// <summary>
    /// Returns a two-element array holding a table name and a value column. With no matching row
    /// both elements stay null, and with several matches the last row wins. A null name is bound as
    /// DBNull, which the equality test never matches.
    /// </summary>
    protected override string[] GetTableModel(string paramName)
    {
      string[] result = new string[2];

      string sql = "SELECT SMT_TAB, VAL_COLUMN " +
                   "FROM TE_CLS_MERK " +
                   "WHERE SMT_SMW = :paramName";

      Oracle.ManagedDataAccess.Client.OracleCommand cmd = connection.CreateCommand();
      cmd.CommandText = sql;
      cmd.Parameters.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("paramName", (object)paramName ?? DBNull.Value));
      Oracle.ManagedDataAccess.Client.OracleDataReader r = cmd.ExecuteReader();

      while (r.Read())
      {
        result[0] = r.GetString(0);
        result[1] = r.GetString(1);
      }

      r.Close();
      r.Dispose();

      return result;
    }

    /// <summary>
    /// mapOutputOrder lists reader column indexes in output order. Position 0 is the key, and
    /// position 1 is the mapping column, which is preceded by the expanded component block. Each
    /// finished row is appended to fileOutputName at once, so existing file content is kept and the
    /// file grows as rows are read.
    /// </summary>
    protected override void ReadPartAndMappingData(string sql, List<int> mapOutputOrder, System.Collections.Generic.SortedDictionary<string, ComponentData> elements, System.Collections.Generic.Dictionary<string, string> footCatalog, string fileOutputName)
    {
      Oracle.ManagedDataAccess.Client.OracleCommand cmd = connection.CreateCommand();
      cmd.CommandText = sql;
      Oracle.ManagedDataAccess.Client.OracleDataReader r = cmd.ExecuteReader();

      while (r.Read())
      {
        string row = "";
        string tmpKey = "";

        for (int i = 0; i < mapOutputOrder.Count(); i++)
        {
          if (i > 0)
          {
            row += ",";
          }
          string val = "";
          if (!r.IsDBNull(mapOutputOrder[i]))
          {
            val = r.GetValue(mapOutputOrder[i]).ToString();
          }
          // When the key column is empty, tmpKey stays empty and column 1 gets the padding block
          // instead of the mapping block.
          if (i.Equals(0) && !string.IsNullOrEmpty(val))
          {
            // An empty key writes nothing here, leaving field 0 blank so the row still lines up.
            row += QuoteIfNeeded(val);
            tmpKey += val;
          }
          if (i.Equals(1))
          {
            if (!string.IsNullOrEmpty(val) && !string.IsNullOrEmpty(tmpKey) && elements.ContainsKey(tmpKey))
            {
              ComponentData component = elements[tmpKey]; 
              SymbolData symbolData = component.SymbolData;

              string footTop = "";
              string footBottom = "";
              // The top and bottom footprint paths stay empty when the cell is unset or missing
              // from the catalog, but the cell names are still written.
              if (!string.IsNullOrEmpty(symbolData.FootprintTopCell))
              {
                if (footCatalog.ContainsKey(symbolData.FootprintTopCell))
                  footTop = @"Footprints\" + footCatalog[symbolData.FootprintTopCell] + ".PcbLib";
              }
              if (!string.IsNullOrEmpty(symbolData.FootprintBottomCell))
              {
                if (footCatalog.ContainsKey(symbolData.FootprintBottomCell))
                  footBottom = @"Footprints\" + footCatalog[symbolData.FootprintBottomCell] + ".PcbLib";
              }

              //footprints
              string footAlt = "";
              // Always emits 15 pairs of library path and cell name; a null or uncatalogued
              // alternate becomes two empty fields, so the alternates always contribute 30 commas.
              for (int a = 0; a < 15; a++)
              {
                if (symbolData.FootprintAltList.ElementAtOrDefault(a) != null && footCatalog.ContainsKey(symbolData.FootprintAltList.ElementAtOrDefault(a)))
                {
                  footAlt += @"Footprints\" + footCatalog[symbolData.FootprintAltList.ElementAt(a)] + ".PcbLib" + "," + symbolData.FootprintAltList.ElementAt(a) + ",";
                }
                else
                {
                  footAlt += ",,";
                }
              }

              string partition = component.CompPartition;

              // The partition fills both its own field and the symbol library path; partition RES
              // gives RES,Symbols\RES.pdb.SchLib. The 7 commas before the alternates, the 30
              // inside them and the 4 after them total 41, matching the padding branch.
              row += partition + @",Symbols\" +
                  partition + ".pdb.SchLib," + tmpKey + "," + //, 3
                  footTop + "," + //4
                  symbolData.FootprintTopCell + "," +//5
                  footBottom + "," +//6
                  symbolData.FootprintBottomCell + "," +//7
                  footAlt +
                  QuoteIfNeeded(component.Manufacturer) + "," +
                  QuoteIfNeeded(component.ManufacturerPartNumber) + "," +
                  QuoteIfNeeded(component.Supplier) + "," +
                  QuoteIfNeeded(component.SupplierPartNumber) + ",";
            }
            else
            {
              // Padding for an empty key or mapping value, or a key with no component data: 41 commas stand in for the expanded
              // block of partition, symbol library, key, two footprint pairs, 15 alternate pairs
              // and four vendor fields.
              for (int a = 0; a < 41; a++)
              {
                row += ",";
              }
            }
            // The mapping value follows the 41-separator block in both branches.
            row += QuoteIfNeeded(val);
          }
          else if (i > 1)
          {
            row += QuoteIfNeeded(val);
          }
        }

        File.AppendAllLines(fileOutputName, new string[] { row });
      }

      r.Close();
      r.Dispose();
    }
  }
}
