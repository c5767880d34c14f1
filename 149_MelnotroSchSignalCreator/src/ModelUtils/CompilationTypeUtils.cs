/*
 * Returns eLogical for a ProjectDataLogical or a subclass of it, and ePhysical for anything else,
 * including null.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.SignalCreator.ModelUtils
{
    public static class CompilationTypeUtils
    {
        public static CompilationType GetCompilationType(ProjectData project)
        {
            return project is ProjectDataLogical ? CompilationType.eLogical : CompilationType.ePhysical;
        }
    }
}
