/*
 * Builds pin-mapping and per-group part CSV files from component data that subclasses read from a
 * database. ReadComponentData and ReadFootCatalog create fresh collections and then let the
 * subclass fill them. AddToDictionary parses each component's text blob through ReadSymbolData and
 * ParseLine into pin items per gate. GenerateMappingData writes nothing unless ReadComponentData
 * ran first. GenerateCombinedList turns a parameter map into one SQL query and one CSV per group,
 * and passes both collections to the subclass's ReadPartAndMappingData.
 */
using MGLibMapping.Interfaces;
using PCB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace MGLibMapping;

internal abstract class Generator : IMGLibMappingGenerator
{

  /// <summary>
  /// Stays null until ReadFootCatalog creates it just before InternalReadFootCatalog runs; it is
  /// passed as is to ReadPartAndMappingData.
  /// </summary>
  private Dictionary<string, string>? footCatalog;
  /// <summary>
  /// Keyed by component part number and kept sorted by key, so GenerateMappingData writes
  /// components in key order; each ReadComponentData call replaces it.
  /// </summary>
  private SortedDictionary<string, ComponentData>? elements;
  public const string FieldSeparator = ",";

  [return: MarshalAs(UnmanagedType.I1)]
  public abstract bool ConnectToDB([In, MarshalAs(UnmanagedType.BStr)] string host,
                                    [In, MarshalAs(UnmanagedType.BStr)] string port,
                                    [In, MarshalAs(UnmanagedType.BStr)] string database,
                                    [In, MarshalAs(UnmanagedType.BStr)] string userName,
                                    [In, MarshalAs(UnmanagedType.BStr)] string password,
                                    [MarshalAs(UnmanagedType.BStr)] out string? errorMessage);

  public abstract void Disconnect();

  /// <summary>
  /// GenerateCombinedList reads the result as index 0 = table name and index 1 = column name.
  /// </summary>
  protected abstract string[] GetTableModel(string paramName);

  /// <summary>
  /// Receives the full SELECT/FROM/WHERE text, the column order list, both collections, and a CSV
  /// path whose header is already written.
  /// </summary>
  protected abstract void ReadPartAndMappingData(string sql, List<int> mapOutputOrder, SortedDictionary<string, ComponentData> elements, Dictionary<string, string> footCatalog, string fileOutputName);

  protected abstract void InternalReadComponentData(IHandler_Status handler);

  protected abstract void InternalReadFootCatalog(IHandler_Status handler);

  protected Dictionary<string, string>? FootCatalog
  {
    get { return footCatalog; }
  }

  protected SortedDictionary<string, ComponentData>? Elements
  {
    get { return elements; }
  }

  public void GenerateMappingData([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject project, [In, MarshalAs(UnmanagedType.BStr)] string outputFileName,
    [In, MarshalAs(UnmanagedType.Interface)] IHandler_Status handler, [In, MarshalAs(UnmanagedType.Interface)] ILogSection logSection)
  {
    // Without a prior ReadComponentData, no file is created and no progress is reported.
    if (elements is null)
    {
      return;
    }
    // One progress step per component, matched by PercentInc in the loop and PercentEnd in the
    // finally block.
    if (handler != null) { handler.PercentBegin(elements.Count); }
    try
    {
      string column_header = "Component Number" + FieldSeparator + "FootPrint Pin Name" + FieldSeparator + "Symbol Pin Name" + FieldSeparator + "Inc" + FieldSeparator + "Gate" + FieldSeparator + "BUSPIN" + FieldSeparator +
        "Footprint Top Cell" + FieldSeparator + "Footprint Bottom Cell" + FieldSeparator + "Footprint Alternative Cell" + FieldSeparator + "Symbol Name" + FieldSeparator + "Footprint Alternative Cell 1" + FieldSeparator + "Footprint Alternative Cell 2" + FieldSeparator +
        "Footprint Alternative Cell 3" + FieldSeparator + "Footprint Alternative Cell 4" + FieldSeparator + "Footprint Alternative Cell 5" + FieldSeparator +
        "Footprint Alternative Cell 6" + FieldSeparator + "Footprint Alternative Cell 7" + FieldSeparator + "Footprint Alternative Cell 8" + FieldSeparator +
        "Footprint Alternative Cell 9" + FieldSeparator + "Footprint Alternative Cell 10" + FieldSeparator + "Footprint Alternative Cell 11" + FieldSeparator +
        "Footprint Alternative Cell 12" + FieldSeparator + "Footprint Alternative Cell 13" + FieldSeparator + "Footprint Alternative Cell 14" + FieldSeparator +
        "Manufacturer" + FieldSeparator + "ManufacturerPartNumber" + FieldSeparator + "Supplier" + FieldSeparator + "SupplierPartNumber";

      // WriteAllLines overwrites any earlier file, so each run starts with only the header; the
      // rows below are appended.
      File.WriteAllLines(outputFileName, new[] { column_header });      // Write Header
      if (project != null)
      {
        project.DM_AddGeneratedDocument(outputFileName);
      }

      foreach (var element in elements)
      {
        if (handler != null) { handler.PercentInc(1); };
        var theElement = element.Value;
        var symbolData = theElement.SymbolData!;
        foreach (var itemList in symbolData.Items)
        {
          // Sorting changes the stored list in place, so the pin-name order also stays in Elements
          // after this call.
          itemList.Value.Sort(new AlphanumComparator());
          IEnumerable<string> allLines = itemList.Value.Select(item =>
          {
            string footprintAlternative;
            // ElementAtOrDefault yields null past the end of the list, so a part without
            // alternative cells gets an empty column.
            if (symbolData.FootprintAltList!.ElementAtOrDefault(0) != null)
            {
              footprintAlternative = symbolData.FootprintAltList!.ElementAt(0);
            }
            else
            {
              footprintAlternative = "";
            }

            string footprintAlternativeList = "";
            // Indices 1 to 14 always add exactly 14 separator-led columns to match the numbered
            // headers. For example, with alt cells A, B and C this gives ",B,C" plus 12 empty
            // columns.
            for (int i = 1; i < 15; i++)
            {
              if (symbolData.FootprintAltList!.ElementAtOrDefault(i) != null)
              {
                footprintAlternativeList += FieldSeparator + symbolData.FootprintAltList!.ElementAt(i);
              }
              else
              {
                footprintAlternativeList += FieldSeparator;
              }
            }
            // Column order follows the header, with Symbol Name placed between the first
            // alternative cell and the numbered ones; a missing symbol pin name is replaced by the
            // gate.
            return $"{theElement.CompPartNumber}{FieldSeparator}{item.FootprintPinName}{FieldSeparator}{item.SymbolPinName ?? item.Gate}{FieldSeparator}{item.Inc}{FieldSeparator}{item.Gate}{FieldSeparator}{item.BusPin}{FieldSeparator}" +
            $"{symbolData.FootprintTopCell}{FieldSeparator}{symbolData.FootprintBottomCell}{FieldSeparator}{footprintAlternative}{FieldSeparator}{item.SymbolName}{footprintAlternativeList}{FieldSeparator}{theElement.Manufacturer}{FieldSeparator}{theElement.ManufacturerPartNumber}{FieldSeparator}{theElement.Supplier}{FieldSeparator}{theElement.SupplierPartNumber}";
          });
          File.AppendAllLines(outputFileName, allLines);
        }
      }


    }
    finally
    {
      if (handler != null) { handler.PercentEnd(); };
    }
  }


  /// <summary>
  /// Parses a blob line by line: the first token is a keyword, the second its value, and further
  /// tokens are ignored. gate, symbolName and both counters carry across lines, so ..Symbol must
  /// precede its pins and a swap group line must precede its PinName or PinNumber lines. Slot
  /// groups then fill footprint pin names into the same gate's items, pairing them with symbol pins
  /// by position.
  /// </summary>
  protected SymbolData ReadSymbolData(string blobData)
  {
    // Listing "\r\n" first makes a CRLF pair count as one break instead of a break plus an empty
    // line.
    var lines = blobData.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
    // 15 is only the starting capacity; every ..AltCell line is kept, though GenerateMappingData
    // writes at most 15.
    var symbolData = new SymbolData() { FootprintAltList = new List<string>(15) };
    int pinCounter = 0;
    int fpinNameCounter = 0;
    string? gate = null;
    string? symbolName = null;
    foreach (var line in lines)
    {
      var fields = ParseLine(line);
      // Blank lines parse to one empty token and are skipped here, as are lines holding only a
      // keyword.
      if (fields.Count > 1)
      {
        switch (fields[0])
        {
          case ".Number":
            symbolData.ComponentNumber = fields[1];
            break;
          case "..Name":
            symbolData.ComponentName = fields[1];
            break;
          case "..TopCell":
            symbolData.FootprintTopCell = fields[1];
            break;
          case "..BottomCell":
            symbolData.FootprintBottomCell = fields[1];
            break;
          case "..AltCell":
            symbolData.FootprintAltList!.Add(fields[1]);
            break;
          case "..Symbol":
            symbolName = fields[1];
            break;
          case "...Symbol_SwapGroup":
            gate = fields[1];
            // Restarting at 0 lets the scan below find the first item of this gate that has no
            // symbol pin yet.
            pinCounter = 0;
            break;
          case "....PinName":
            SymbolData.Item symbolPinData;
            do
            {
              // Get pads the list, so the scan ends on an item. For example, if gate G already
              // holds two named pins, the loop checks items 0 and 1, stops at new item 2 and
              // leaves pinCounter at 3.
              symbolPinData = Get(symbolData.GetGroup(gate!), pinCounter++);
            } while (symbolPinData.SymbolPinName is not null); // Some Symbols can contain Multiple Gates
            symbolPinData.SymbolPinName = fields[1];
            symbolPinData.SymbolName = symbolName;
            symbolPinData.Gate = gate;
            break;
          case "...Slot_SwapGroup":
            gate = fields[1];
            pinCounter = 0;
            // fpinNameCounter counts PinNumber lines in this slot group and selects the item whose
            // names a new footprint pin inherits.
            fpinNameCounter = 0;
            break;
          case "....PinNumber":
            SymbolData.Item footprintPinData;
            do
            {
              footprintPinData = Get(symbolData.GetGroup(gate!), pinCounter++);
            } while (footprintPinData.FootprintPinName is not null);

            // This is the item at the pin's position in slot order. Get adds an empty item if the
            // symbol side has fewer pins, leaving both names null.
            var foundSymbolData = Get(symbolData.GetGroup(gate!), fpinNameCounter);

            if (footprintPinData.SymbolName is null)
            {
              if (foundSymbolData.SymbolName is null)
              {
                // When no symbol name exists for this position, the first item of the first group
                // in Items supplies the base name, suffixed ".1".
                var sName = symbolData.Items.First().Value.First().SymbolName;
                if (sName is not null)
                {
                  footprintPinData.SymbolName = sName + ".1";   // Pin 0 should be assigned to Body1
                }
              }
              else
              {
                footprintPinData.SymbolName = foundSymbolData.SymbolName; // Go and find the SymbolName
              }
            }
            if (footprintPinData.SymbolPinName is null)
            {
              footprintPinData.SymbolPinName = foundSymbolData.SymbolPinName; // Go and find the SymbolPinName
            }

            footprintPinData.FootprintPinName = fields[1];
            footprintPinData.Gate = gate;
            // OrgIdx keeps the pin's position within its slot group, since GenerateMappingData
            // later reorders the list by pin name.
            footprintPinData.OrgIdx = fpinNameCounter++;
            break;
          default:
            //Do nothing!
            break;
        }
      }
    }
    return symbolData;
  }

  /// <summary>
  /// Splits on whitespace outside double quotes; quote marks toggle quoting and are dropped. For
  /// example, ..Name "Big Part" x gives [..Name, Big Part, x]. The last token is always added, so
  /// an empty line yields one empty string.
  /// </summary>
  private List<string> ParseLine(string line)
  {
    List<string> result = new();
    string curValue = string.Empty;
    bool inText = false;
    foreach (char letter in line)
    {
      if (letter == '"')
      {
        inText = !inText;
      }
      else if (char.IsWhiteSpace(letter))
      {
        if (inText)
        {
          curValue += letter;
        }
        else if (curValue.Length > 0)
        {
          result.Add(curValue);
          curValue = string.Empty;
        }
      }
      else
      {
        curValue += letter;
      }
    }
    result.Add(curValue);
    return result;
  }

  /// <summary>
  /// Grows the list with empty items until idx is valid. For example, with 1 item and idx 3 it adds
  /// three items and returns the last.
  /// </summary>
  private SymbolData.Item Get(List<SymbolData.Item> list, int idx)
  {
    while (list.Count <= idx)
    {
      list.Add(new SymbolData.Item());
    }
    return list[idx];
  }

  /// <summary>
  /// Each map line reads group,parameter name,table parameter. Lines with an empty group add a
  /// column to every output; the rest are collected per group. Each group gets its own CSV and a
  /// query filtered on BNK_TXT equal to the group name. Nothing happens if the map file is missing.
  /// </summary>
  public void GenerateCombinedList([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject project, [In, MarshalAs(UnmanagedType.BStr)] string outputFolder, [In, MarshalAs(UnmanagedType.BStr)] string paramMapFileName, [In, MarshalAs(UnmanagedType.Interface)] IHandler_Status handler, [In, MarshalAs(UnmanagedType.Interface)] ILogSection logSection)
  {
    if (!File.Exists(paramMapFileName))
    {
      return;
    }

    // Every line needs at least three comma-separated fields, since fields 1 and 2 are read
    // unconditionally.
    var customOutputRules = File.ReadAllLines(paramMapFileName);
    string columnarname_headers = "Name" + FieldSeparator + "Partition" + FieldSeparator + "SymbolLibrary" + FieldSeparator + "SymbolName" + FieldSeparator + "FootprintLibraryTop" + FieldSeparator + "FootprintNameTop" + FieldSeparator + "FootprintLibraryBottom" + FieldSeparator +
        "FootprintNameBottom" + FieldSeparator + "FootprintLibraryAlternative" + FieldSeparator + "FootprintNameAlternative" + FieldSeparator +
        "FootprintLibraryAlternative1" + FieldSeparator + "FootprintNameAlternative1" + FieldSeparator + "FootprintLibraryAlternative2" + FieldSeparator + "FootprintNameAlternative2" + FieldSeparator +
        "FootprintLibraryAlternative3" + FieldSeparator + "FootprintNameAlternative3" + FieldSeparator + "FootprintLibraryAlternative4" + FieldSeparator + "FootprintNameAlternative4" + FieldSeparator +
        "FootprintLibraryAlternative5" + FieldSeparator + "FootprintNameAlternative5" + FieldSeparator + "FootprintLibraryAlternative6" + FieldSeparator + "FootprintNameAlternative6" + FieldSeparator +
        "FootprintLibraryAlternative7" + FieldSeparator + "FootprintNameAlternative7" + FieldSeparator + "FootprintLibraryAlternative8" + FieldSeparator + "FootprintNameAlternative8" + FieldSeparator +
        "FootprintLibraryAlternative9" + FieldSeparator + "FootprintNameAlternative9" + FieldSeparator + "FootprintLibraryAlternative10" + FieldSeparator + "FootprintNameAlternative10" + FieldSeparator +
        "FootprintLibraryAlternative11" + FieldSeparator + "FootprintNameAlternative11" + FieldSeparator + "FootprintLibraryAlternative12" + FieldSeparator + "FootprintNameAlternative12" + FieldSeparator +
        "FootprintLibraryAlternative13" + FieldSeparator + "FootprintNameAlternative13" + FieldSeparator + "FootprintLibraryAlternative14" + FieldSeparator + "FootprintNameAlternative14" + FieldSeparator +
        "Manufacturer" + FieldSeparator + "ManufacturerPartNumber" + FieldSeparator + "Supplier" + FieldSeparator +
        "SupplierPartNumber" + FieldSeparator + "Folder" + FieldSeparator + "ComponentType";
    // SQL SUBSTR counts from 1, so position 7 drops the first six characters and keeps up to 40.
    string sqlStatement_1 = @"SELECT SUBSTR(te_sachnr.obj_id, 7, 40), te_bnk.BNK_TXT"; // Skips the prefix of the object id
    string sqlStatement_2 = " FROM te_sachnr left outer join te_bnk on te_sachnr.OBJ_COD = te_bnk.OBJ_ID";
    string sqlStatement_3 = " where ";

    List<string> sqlParameters_withoutCustoms = new List<string>();
    Dictionary<string, List<string>> groupingTable = new Dictionary<string, List<string>>();
    Dictionary<string, List<string>> joinTable = new Dictionary<string, List<string>>();
    // One entry per added column: 0 for the shortened object id and 1 twice, so BNK_TXT serves
    // both Partition and SymbolLibrary; each parameter takes the next number.
    List<int> mapOutputOrder = new List<int>();

    int idx = 0;
    mapOutputOrder.Add(idx);   // Name
    idx++;
    mapOutputOrder.Add(idx);   // Partition
    mapOutputOrder.Add(idx);   // SymbolLibrary

    foreach (var line in customOutputRules)
    {
      var splitLine = line.Split(',');
      string key = splitLine[1] + "|" + splitLine[2];
      if (string.IsNullOrEmpty(splitLine[0]))
      {
        sqlParameters_withoutCustoms.Add(key);
      }
      else
      {
        List<string>? sqlCustomParameters;
        if (!groupingTable.TryGetValue(splitLine[0], out sqlCustomParameters))
        {
          groupingTable.Add(splitLine[0], sqlCustomParameters = new());
        }
        sqlCustomParameters.Add(key);
      }
    }
    // Seeding the two base tables stops parameters from them from adding another join.
    var default_params = new List<string> { "obj_id" };
    joinTable.Add("te_sachnr", default_params);
    default_params = new List<string> { "BNK_TXT" };
    joinTable.Add("te_bnk", default_params);

    foreach (string key in sqlParameters_withoutCustoms)
    {
      string pnameName;
      string[] res = new string[2];
      string[] splitLine = key.Split('|');
      pnameName = splitLine[0];
      columnarname_headers += FieldSeparator + pnameName;
      idx++;
      mapOutputOrder.Add(idx);
      string tableName = splitLine[1];
      // A table gets a join only on its first use; later parameters from it just add a column.
      res = GetTableModel(tableName);
      List<string>? fields;
      if (!joinTable.TryGetValue(res[0], out fields))
      {
        joinTable.Add(res[0], fields = new());
        sqlStatement_2 += "\nleft outer join " + res[0] + " on te_sachnr.OBJ_ID = " + res[0] + ".OBJ_ID";
      }
      fields.Add(res[1]);
      sqlStatement_1 += FieldSeparator + res[0] + "." + res[1];
    }

    if (handler != null) { handler.PercentBegin(groupingTable.Count); }
    try
    {
      foreach (var element in groupingTable)
      {
        string outputFileName = ReplaceIllegal(element.Key + ".csv");
        string csvOutputPath = Path.Combine(outputFolder, outputFileName);  // Combination of Grouping and Columns

        if (handler is not null) { handler.Set_StatusText1("Generating " + outputFileName + " file"); }

        // Custom columns continue numbering after the shared ones. For example, with two shared
        // parameters idx is 3 and the list is [0,1,1,2,3], so the first custom column gets 4.
        int count_mapOutputOrder = idx;
        var tmp_mapOutputOrder = new List<int>(mapOutputOrder);
        // The copy is shallow: new tables stay in this group, but the lists of tables already
        // present are the same objects as in joinTable.
        var tmp_joinTable = new Dictionary<string, List<string>>(joinTable);
        var tmpColumnarname_headers = columnarname_headers;
        // Single quotes are doubled for the SQL literal; for example, group A'B gives 'A''B'.
        var tmpsqlStatement_3 = sqlStatement_3 + "te_bnk.BNK_TXT = '" + element.Key.Replace("'", "''") + "'";
        var tmpsqlStatement_2 = sqlStatement_2;
        var tmpsqlStatement_1 = sqlStatement_1;
        string customSqlStatement = "";
        foreach (string key in element.Value)
        {
          if (!string.IsNullOrEmpty(key.Split('|')[0]))
          {
            var pnameName = key.Split('|')[0];
            tmpColumnarname_headers += FieldSeparator + pnameName;
            count_mapOutputOrder++;
            tmp_mapOutputOrder.Add(count_mapOutputOrder);
            string tableName = key.Split('|')[1];
            string[] res1 = GetTableModel(tableName);
            List<string>? fields;
            if (!tmp_joinTable.TryGetValue(res1[0], out fields))
            {
              tmp_joinTable.Add(res1[0], fields = new List<string>());
              tmpsqlStatement_2 += " left outer join " + res1[0] + " on te_sachnr.OBJ_ID = " + res1[0] + ".OBJ_ID";
            }
            fields.Add(res1[1]);
            tmpsqlStatement_1 += FieldSeparator + res1[0] + ".";
            if (QuoteFieldNames)
            {
              tmpsqlStatement_1 += "\"" + res1[1] + "\"";
            }
            else
            {
              tmpsqlStatement_1 += res1[1];
            }
          }
        }
        // The header is written, replacing any old file, before the query runs and the subclass
        // receives the path.
        File.WriteAllLines(csvOutputPath, new[] { tmpColumnarname_headers });           // Write Header
        if (project is not null)
        {
          project.DM_AddGeneratedDocument(csvOutputPath);
        }
        customSqlStatement += tmpsqlStatement_1 + tmpsqlStatement_2 + tmpsqlStatement_3;
        ReadPartAndMappingData(customSqlStatement, tmp_mapOutputOrder, elements!, footCatalog!, csvOutputPath);

        if (handler is not null) { handler.PercentInc(1); };
      }
    }
    finally
    {
      if (handler is not null) { handler.PercentEnd(); };
    }
  }

  /// <summary>
  /// Subclasses return true to wrap custom column names in double quotes in the SELECT list; shared
  /// columns are never quoted.
  /// </summary>
  protected virtual bool QuoteFieldNames
  {
    get { return false; }
  }

  private string ReplaceIllegal(string inText)
  {
    // Combines invalid file name and path characters into one escaped regex character class; each
    // match becomes "_", so "A/B.csv" turns into "A_B.csv".
    string unsafeChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
    string pattern = string.Format("[{0}]", Regex.Escape(unsafeChars));
    var reg = new Regex(pattern);
    //Remove Illegal Path Characters
    inText = reg.Replace(inText, "_");
    return inText;
  }

  // read access to all component data of the database
  public void ReadComponentData([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status handler)
  {
    // element collection
    elements = new SortedDictionary<string, ComponentData>();
    // Starts from a new, empty collection, so data from an earlier call is dropped before the
    // subclass fills it.
    InternalReadComponentData(handler);
  }

  // read access to the footprint catalog of the database
  public void ReadFootCatalog([In, MarshalAs(UnmanagedType.Interface)] IHandler_Status handler)
  {
    footCatalog = new Dictionary<string, string>();
    InternalReadFootCatalog(handler);
  }

  /// <summary>
  /// Parses the blob at once via ReadSymbolData. It requires ReadComponentData to have created
  /// elements, and Add throws ArgumentException for a part number already present.
  /// </summary>
  protected void AddToDictionary(string compPartNumber, string compPartition, string compBlob, string manufacturerPartNumber, string manufacturer, string supplierPartNumber, string supplier)
  {
    var component = new ComponentData()
    {
      CompPartNumber = compPartNumber,
      CompPartition = compPartition,
      SymbolData = ReadSymbolData(compBlob),
      ManufacturerPartNumber = manufacturerPartNumber,
      Manufacturer = manufacturer,
      SupplierPartNumber = supplierPartNumber,
      Supplier = supplier,
    };
    elements!.Add(component.CompPartNumber!, component);
  }

  protected string QuoteIfNeeded(string value)
  {
    // Line breaks become spaces so a value stays on one CSV line; a value containing a comma is
    // then wrapped in quotes.
    string ret = value.Replace('\n', ' ').Replace('\r', ' ');
    if (ret.Contains(FieldSeparator))
    {
      ret = '\"' + ret + '\"';
    }
    return ret;
  }
}
