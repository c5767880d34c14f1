/*
 * Connection line wrapping a graph-object chain. It may belong to a placed component and links to
 * further connections through its source and destination objects and their Next pointers.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public class CLine : GraphObject, IConnection
    {
        public CLine(GraphObject graphObject, uint tagData) : base(null, tagData)
        {
            GraphObject = graphObject;
        }

        public GraphObject GraphObject { get; }

        public PlacedComponent? PlacedComponent { get; set; }

        public object? Source { get; set; }

        public object? Destination { get; set; }

        public IConnection? SourceNext { get; set; }

        public IConnection? DestinationNext { get; set; }
    }
}
