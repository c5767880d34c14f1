/*
 * Base for objects carrying a read-only tag word, whose low byte ClassIds reads as the class id.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public abstract class BaseTagObject : BaseObject
    {
        protected BaseTagObject(uint tagData)
        {
            TagData = tagData;
        }

        public uint TagData { get; }
    }
}
