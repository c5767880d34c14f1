/*
 * Command that links a directive object and a connection to each other, recording the link on both
 * objects.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class DirectiveObjectConnectionConnect : ConnectObjects
    {
        private readonly Layer2Id directiveObjectId;
        private readonly Layer2Id connectionId;

        public DirectiveObjectConnectionConnect(Layer2Id directiveObjectId, Layer2Id connectionId)
        {
            this.directiveObjectId = directiveObjectId;
            this.connectionId = connectionId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(directiveObjectId) is not DirectiveObject directiveObject)
            {
                return;
            }

            if (editHandler.GetObject(connectionId) is not Connection connection)
            {
                return;
            }

            // Reached only when both ids resolved to the expected types, so a failed lookup
            // changes neither object.
            directiveObject.ConnectConnection(connectionId);
            connection.ConnectDirectiveObject(directiveObjectId);
        }
    }
}
