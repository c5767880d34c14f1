/*
 * Object carrying an array of object ids that any code in this assembly can set.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class BaseGroupBlock : BaseObject
    {
        internal uint[] ObjectIds { get; set; }
    }
}
