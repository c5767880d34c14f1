/*
 * Holds a surface mesh as a sequence of face integers and a sequence of vertices, both kept as the
 * lists passed to the JSON constructor.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class Surface : ISurface
{
    [JsonConstructor]
    public Surface(List<int> faces, List<Vertex> vertices)
    {
        Faces = faces;
        Vertices = vertices;
    }

    public IEnumerable<int> Faces { get; }
    public IEnumerable<IVertex> Vertices { get; }
}
