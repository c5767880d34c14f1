/*
 * Tagged link between two untyped endpoints. Each side's Next pointer chains it to a further
 * IConnection, so a walk can continue from either end.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public class Connection : BaseTagObject, IConnection
    {
        public Connection(uint tagData) : base(tagData)
        {
        }

        public object? Source { get; set; }

        public object? Destination { get; set; }

        public IConnection? SourceNext { get; set; }

        public IConnection? DestinationNext { get; set; }
    }
}
