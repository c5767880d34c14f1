/*
 * Reports two schematics in one project that share a name. Only schematic1 is read for the project
 * file name, the shared name and the document path; schematic2 appears only among the affected
 * objects and in the sort key.
 */
using System.Collections.Generic;
using System.IO;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Documents
{
    public class SheetNamesClash : SchViolation
    {
        private readonly SchematicData schematic1;
        private readonly SchematicData schematic2;

        public SheetNamesClash(
            TErrorKind errorKind,
            SchematicData schematic1,
            SchematicData schematic2
            ) : base(
            errorKind,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport
            )
        {
                this.schematic1 = schematic1;
                this.schematic2 = schematic2;
        }

        public override string Description()
        {
            // Path.GetFileName drops the directory part, so a project path such as
            // C:\work\board.prj prints as board.prj.
            return "Project " + Path.GetFileName(schematic1.GetProject().ProjectFilePath) 
                              + " contains several documents named " + schematic1.GetName();
        }

        public override string DocumentPath()
        {
            return schematic1.GetFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { return new[] { schematic1, schematic2 }; }
        }

        protected override string OrderByValue => schematic1.GetName() + schematic2.GetName();
    }
}
