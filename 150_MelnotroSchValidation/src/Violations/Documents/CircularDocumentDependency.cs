/*
 * Reports two schematics that depend on each other. Before they are stored,
 * GetObjectsInCorrectOrder reorders the pair using their file names. Every later member reads the
 * stored order, so schematic1 supplies the document path, comes first in the message and leads the
 * sort key.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Documents
{
    public class CircularDocumentDependency : SchViolation
    {
        private readonly SchematicData schematic1;
        private readonly SchematicData schematic2;
        public CircularDocumentDependency(
            SchematicData schematic1,
            SchematicData schematic2
        ) : base(
            TErrorKind.eErrorKind_CircularDocumentDependency,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport 
        )
        {
            // The parameters, not the fields, are read here, because the fields are assigned only
            // once the ordering has been decided.
            var schematic1Path = schematic1.GetFileName();
            var schematic2Path = schematic2.GetFileName();
            (this.schematic1, this.schematic2) = GetObjectsInCorrectOrder(schematic1Path, schematic2Path, schematic1, schematic2);
        }

        public override string Description()
        {
            var nameSch1 = schematic1.GetFileName();
            var nameSch2 = schematic2.GetFileName();
            return $"Circular dependency between document \"{nameSch1}\" and document \"{nameSch2}\"";
        }

        public override string DocumentPath()
        {
            // The path comes from whichever schematic the constructor's reordering placed first.
            return schematic1.GetFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return schematic1;
                yield return schematic2;
            }
        }

        protected override string OrderByValue => schematic1.GetName() + schematic2.GetName();
    }
}
