/*
 * Holds the process-wide context that ModelContext reads to detect standalone mode.
 */
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.DataModel
{
    public static class ProcessContext
    {
        public static Context Context { get; set; }
    }
}
