/*
 * Holds two lists, schematics and schematic builders, that only code within this assembly can read
 * or set.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Layer2Base.Interfaces;

namespace Melnotro.Sch.Core.ProjectUtils.DataFile
{
    public class ProjectDataStage
    {
        internal List<SchematicData> Schematics { get; set; }
        internal List<SchematicBuilder> SchematicBuilders { get; set; }
    }
}
