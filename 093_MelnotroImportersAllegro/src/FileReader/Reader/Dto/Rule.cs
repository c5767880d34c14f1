/*
 * A named rule whose values are stored as an integer array.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal struct Rule
    {
        public string Name;
        public int[] Data;
    }
}
