/*
 * Carries the outcome of loading one document: a loaded flag, its document info entry, the
 * schematic and its builder.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;

namespace Melnotro.Sch.Core.ProjectUtils.DataFile
{
    public struct DocumentContent
    {
        public bool Loaded { get; set; }
        public Melnotro.Sch.Data.Project.Project.DocumentInfo Info { get; set; }
        public SchematicData Schematic { get; set; }
        public SchematicBuilder SchematicBuilder { get; set; }
    }
}
