/*
 * Loads a JSON project file into a ProV6Document, taking only the net classes and the patterns
 * that assign nets to them. The text is deserialized into the small Json classes below, whose
 * JsonPropertyName attributes select the keys that are read; all other keys are ignored. Net
 * classes are loaded before patterns because each pattern looks up its class by name in the
 * already filled collection.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using KiCadLib;
using KiCadLib.PCB;
using KiCadLib.SCH;
using SDKImporter.KiCad.SCH;
using SDKImporter.Common;

namespace SDKImporter.KiCad;

class ProjectV6Loader : ProjectLoader
{
    /// <summary>
    /// Narrows the base Document to the V6 type the constructor received, which makes the net class
    /// collections reachable.
    /// </summary>
    ProV6Document Document => (ProV6Document) base.Document;
        
    public ProjectV6Loader(ProV6Document document)
        : base(document)
    {
    }
        
    public override bool LoadFromFile()
    {
        // A missing file is logged and reported as false rather than thrown.
        if (!File.Exists(Document.SrcFileName))
        {
            LogError($"Document {Document.SrcFileName} doesn't exists");
            return false;
        }

        try
        {
            ProV6DocumentJson jsonDocument = LoadJsonDocument();
            ImportDataFromJson(jsonDocument);
        }
        catch (JsonException e)
        {
            // Only malformed JSON is caught here; it becomes a logged error with a false result.
            // File access errors from the reader are not caught.
            string message = "Document loading error.\nFile : " +
                             Document.SrcFileName +
                             "\n" +
                             e.Message;
            LogError(message);
            return false;
        }

        return true;
    }

    private ProV6DocumentJson LoadJsonDocument()
    {
        using StreamReader reader = new StreamReader(Document.SrcFileName, true);
        // The reader detects the encoding from a byte order mark, if present, and then reads the
        // whole file at once.
        string json = reader.ReadToEnd();

        ProV6DocumentJson? jsonDocument = JsonSerializer.Deserialize<ProV6DocumentJson>(json);
        return jsonDocument!;
    }

    private void ImportDataFromJson(ProV6DocumentJson jsonDocument)
    {
        LoadNetClasses(jsonDocument);
        LoadNetClassPatterns(jsonDocument);
    }
    
    private void LoadNetClasses(ProV6DocumentJson jsonDocument)
    {
        // A file without net_settings or classes leaves the document without net classes.
        var netClasses = jsonDocument?.NetSettings?.Netclasses;
        if (netClasses == null)
        {
            return;
        }

        foreach (ProV6NetClassJson netClass in netClasses)
        {
            LoadNetClass(netClass);
        }
    }
    
    private void LoadNetClassPatterns(ProV6DocumentJson jsonDocument)
    {
        if (jsonDocument.NetSettings?.NetClassPatterns != null)
        {
            foreach (NetClassPatternJson netClassPattern in jsonDocument.NetSettings.NetClassPatterns)
            {
                LoadNetClassPattern(netClassPattern);
            }
        }
    }

    private void LoadNetClass(ProV6NetClassJson netClass)
    {
        // A class without a name cannot be referenced by a pattern, so it is skipped with a
        // warning.
        if (string.IsNullOrEmpty(netClass.Name))
        {
            LogWarning("Net Class should have set name");
            return;
        }

        PCBNetClass pcbNetClass = Document.NetClasses.Add(netClass.Name);
        
        // Each value comes straight from the JSON key named on the matching property; keys absent
        // from the file stay null on the JSON side.
        pcbNetClass.Caption = string.Empty;
        pcbNetClass.Clearence = netClass.Clearance;
        pcbNetClass.TraceWidth = netClass.TrackWidth;
        pcbNetClass.ViaDia = netClass.ViaDiameter;
        pcbNetClass.ViaDrill = netClass.ViaDrill;
        pcbNetClass.UviaDia = netClass.MicroviaDiameter;
        pcbNetClass.UviaDrill = netClass.MicroviaDrill;
        pcbNetClass.DiffPairWidth = netClass.DiffPairWidth;
        pcbNetClass.DiffPairGap = netClass.DiffPairGap;
    }

    private void LoadNetClassPattern(NetClassPatternJson netClassPatternJson)
    {
        PCBNetClass? netClass = Document.NetClasses.FindNetClassByName(netClassPatternJson.NetClass);
        // A pattern is dropped without a message when its class name was not loaded or its pattern
        // text is missing.
        if (netClass != null && netClassPatternJson.Pattern != null)
        {
            NetClassPattern pattern = new NetClassPattern()
            {
                NetClass = netClass,
                NetName = netClassPatternJson.Pattern,
            };
            Document.NetClassPatterns.Add(pattern);
        }
    }
}

/// <summary>
/// One entry of net_settings.classes. Every property is nullable, so missing keys deserialize as
/// null.
/// </summary>
class ProV6NetClassJson()
{
    [JsonPropertyName("bus_width")]
    public double? BusWidth { get; set; }
    
    [JsonPropertyName("bus_height")]
    public double? BusHeight { get; set; }
    
    [JsonPropertyName("clearance")]
    public double? Clearance { get; set; }
    
    [JsonPropertyName("diff_pair_gap")]
    public double? DiffPairGap{ get; set; }
    
    [JsonPropertyName("diff_pair_via_gap")]
    public double? DiffPairViaGap{ get; set; }
    
    [JsonPropertyName("diff_pair_width")]
    public double? DiffPairWidth { get; set; }
    
    [JsonPropertyName("line_style")]
    public double? LineStyle { get; set; }
    
    [JsonPropertyName("microvia_diameter")]
    public double? MicroviaDiameter { get; set; }
    
    [JsonPropertyName("microvia_drill")]
    public double? MicroviaDrill { get; set; }
    
    [JsonPropertyName("name")]
    public string? Name { get; set; }
    
    [JsonPropertyName("pcb_color")]
    public string? PcbColor { get; set; }
    
    [JsonPropertyName("schematic_color")]
    public string? SchematicColor { get; set; }
    
    [JsonPropertyName("track_width")]
    public double? TrackWidth { get; set; }
    
    [JsonPropertyName("via_diameter")]
    public double? ViaDiameter { get; set; }
    
    [JsonPropertyName("via_drill")]
    public double? ViaDrill { get; set; }
    
    [JsonPropertyName("wire_width")]
    public double? WireWidth { get; set; }
}

class NetClassPatternJson
{
    [JsonPropertyName("netclass")]
    public string? NetClass { get; set; }

    [JsonPropertyName("pattern")]
    public string? Pattern { get; set; }
}

class ProV6NetSettingJson
{
    [JsonPropertyName("classes")]
    public ProV6NetClassJson[]? Netclasses { get; set; }
    
    [JsonPropertyName("netclass_patterns")]
    public NetClassPatternJson[]? NetClassPatterns { get; set; }
}

/// <summary>
/// Root of the deserialized file; only net_settings is mapped.
/// </summary>
class ProV6DocumentJson
{
    [JsonPropertyName("net_settings")]
    public ProV6NetSettingJson? NetSettings { get; set; }
}
