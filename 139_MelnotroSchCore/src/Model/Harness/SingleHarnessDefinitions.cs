/*
 * A base for harness definitions backed by a single source. By default it reports an empty file
 * path and a refresh that returns false, and derived types may override either.
 */
using System.Collections.Generic;
using Melnotro.Sch.Data.Project.Harness;

namespace Melnotro.Sch.Core.Model.Harness
{
    public abstract class SingleHarnessDefinitions : HarnessDefinitionsBase
    {
        protected SingleHarnessDefinitions()
        {
        }

        protected SingleHarnessDefinitions(IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefs)
            : base(harnessDefs)
        {
        }

        public virtual string GetHarnessFilePath() => string.Empty;

        public virtual bool RefreshHarnessDefinitions() => false;
    }
}
