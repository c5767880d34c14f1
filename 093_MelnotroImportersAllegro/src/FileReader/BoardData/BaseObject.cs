/*
 * Root of the board objects, holding a settable id and a debug label that defaults to the runtime
 * type name.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public abstract class BaseObject
    {
        protected BaseObject()
        {
        }

        public uint ObjectId { get; set; }
    
        public virtual string DebugDisplay => GetType().Name;
    }
}
