using Newtonsoft.Json;

namespace SIAnalyzer.DataModel.HeatMap.Dto;

/// <summary>
/// A mesh the analyzer draws over the board (the heat map's colour legend, a probe's marker), sent to
/// the PCB editor as JSON: its vertices (x, y, z in board units), a colour per vertex, triangles as
/// vertex indices, and its texts.
/// </summary>
public class MeshDto
{
    [JsonProperty("Name")]
    public string Name { get; set; }

    [JsonProperty("Vertices")]
    public IList<List<int>> Vertices { get; set; } = new List<List<int>>();

    [JsonProperty("Colors")]
    public IList<uint> Colors { get; set; } = new List<uint>();

    [JsonProperty("Patches")]
    public IList<List<int>> Patches { get; set; } = new List<List<int>>();

    [JsonProperty("Texts")]
    public IList<TextDto> Texts { get; set; } = new List<TextDto>();
}

/// <summary>
/// A text of a mesh: its place (board units), size, colour (ARGB), font and turn.
/// </summary>
public class TextDto
{
    [JsonProperty("Text")]
    public string Text { get; set; }

    [JsonProperty("X")]
    public int X { get; set; }

    [JsonProperty("Y")]
    public int Y { get; set; }

    [JsonProperty("Z")]
    public int Z { get; set; }

    [JsonProperty("Size")]
    public int Size { get; set; }

    [JsonProperty("Color")]
    public uint Color { get; set; }

    [JsonProperty("Font")]
    public string Font { get; set; }

    [JsonProperty("Rotation")]
    public double Rotation { get; set; }
}
