/*
 * Command that records its placeable object in the handler's change set through AddOrUpdateObject,
 * adding it or replacing its pending version.
 */
using Melnotro.Har.Base.Design;

namespace Melnotro.Har.Base.Editor.Commands
{
    public class AddObjectCommand : Command
    {
        private PlaceableObject PlaceableObject { get; }

        public AddObjectCommand(PlaceableObject placeableObject)
        {
            PlaceableObject = placeableObject;
        }

        public override void Execute(ModelEditHandler modelEditHandler)
        {
            modelEditHandler.AddOrUpdateObject(PlaceableObject);
        }
    }
}
