/*
 * Deletes a directive object: DirectiveObjectDisconnect runs on it with two empty ids, then the
 * base DeleteObject removes it through the edit handler.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeleteDirectiveObject : DeleteObject
    {
        public DeleteDirectiveObject(Layer2Id directiveObjectId) : base(directiveObjectId)
        {
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // Any other or missing id skips both the disconnect and the delete.
            if (editHandler.GetObject(ObjectId) is DirectiveObject)
            {
                new DirectiveObjectDisconnect(ObjectId, Layer2Id.Empty, Layer2Id.Empty).Execute(editHandler);
                base.Execute(editHandler);
            }
        }
    }
}
