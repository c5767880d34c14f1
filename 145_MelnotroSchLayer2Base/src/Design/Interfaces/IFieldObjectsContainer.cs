/*
 * Gives access to contained canvas objects, either all of them or one by id, which may be null.
 */
namespace Melnotro.Sch.Layer2Base.Design.Interfaces
{
    public interface IFieldObjectsContainer
    {
        IEnumerable<ICanvasObject> GetFieldObjects();
        ICanvasObject? GetFieldObject(Layer2Id id);
    }
}
