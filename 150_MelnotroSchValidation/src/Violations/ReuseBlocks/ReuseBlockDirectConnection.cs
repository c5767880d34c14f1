/*
 * Reports a direct connection involving a reuse block. The caller supplies the block, the canvas
 * object involved, a location, the message text and the schematic. The message is the block's
 * designator, then the given text, then the location formatted in the given schematic's display
 * units. The canvas object supplies the document path and is the single affected object.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Validation;

namespace Melnotro.Sch.Validation.Violations.ReuseBlocks
{
    public class ReuseBlockDirectConnection : SchViolation
    {
        private readonly IReuseBlockImplementation reuseBlock;
        private readonly CoreCanvasObject coreObject;
        private readonly Point location;
        private readonly string description;
        private readonly SchematicData schematic;

        public ReuseBlockDirectConnection(RT_Workspace.TErrorKind errorKind, IReuseBlockImplementation reuseBlock, CoreCanvasObject coreObject,
                                          Point location, string description, SchematicData schematic)
            : base(errorKind)
        {
            this.coreObject = coreObject;
            this.location = location;
            this.reuseBlock = reuseBlock;
            this.description = description;
            this.schematic = schematic;
        }

        public override string Description()
        {
            // The unit system comes from the passed schematic, not from coreObject.
            string locationInCorrectForm = GetLocationInCorrectForm(location, schematic.GetDisplaySystem());
            return $"{reuseBlock.Designator}: {description} {locationInCorrectForm}";
        }

        public override string DocumentPath()
        {
            return coreObject.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return coreObject;
            }
        }
    }
}
