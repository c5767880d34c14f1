/*
 * Deletes a blanket by first running BlanketDisconnect on it with empty ids and then the base
 * DeleteObject step; any other schematic data object with the id is deleted with no disconnect.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeleteBlanket : DeleteObject
    {
        public DeleteBlanket(Layer2Id blanketId)
            : base(blanketId)
        {
        }
        public override void Execute(ModelEditHandler editHandler)
        {
            // Ids matching neither type, including ids that resolve to nothing, are left alone.
            var modelObject = editHandler.GetObject(ObjectId);
            if (modelObject is Blanket blanket)
            {
                new BlanketDisconnect(ObjectId, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty).Execute(editHandler);
                base.Execute(editHandler);
            }
            else if (modelObject is SchematicDataObject objectWithStroke)
            {
                base.Execute(editHandler);
            }
        }
    }
}
