/*
 * Wraps a data-model object with a settable flag that comparators raise once it is paired.
 */
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Synchronization.Comparators
{
    public class ComparisonObject
    {
        public ComparisonObject(IDMObject baseObject)
        {
            BaseObject = baseObject;
        }

        public IDMObject BaseObject { get; }

        public bool IsMatched { get; set; }
    }
}
