/*
 * Command that deletes a placeable object by id through ModelEditHandler.DeleteObject; subclasses
 * can read the id through the protected property.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Base.Editor.Commands
{
    public class DeleteObjectCommand : Command
    {
        protected Layer2Id PlaceableObjectId { get; }

        public DeleteObjectCommand(Layer2Id placeableObjectId)
        {
            PlaceableObjectId = placeableObjectId;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            modelEditHandler.DeleteObject(PlaceableObjectId);
        }
    }
}
