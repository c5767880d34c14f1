/*
 * Command that hands a single schematic object to the edit handler's AddOrUpdateObject; it does no
 * lookup or type check of its own.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;

namespace Melnotro.Sch.Core.Commands
{
    public class AddObject : Command
    {
        private readonly SchematicObject schObject;

        public AddObject(SchematicObject schObject)
        {
            this.schObject = schObject;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            editHandler.AddOrUpdateObject(schObject);
        }
    }
}
