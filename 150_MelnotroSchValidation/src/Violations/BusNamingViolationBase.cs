/*
 * Base for bus naming violations. It holds the compiled design data and one connection link, plus
 * a list of extra naming objects that derived classes can fill. The link's schematic file is the
 * document path. The affected objects are the link followed by the naming objects in insertion
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Validation.CheckEngine;

namespace Melnotro.Sch.Validation.Violations
{
    public abstract class BusNamingViolationBase : SchViolation
    {
        protected readonly CompiledData CompiledData;
        protected readonly ConnectionLink ConnectionLink;

        /// <summary>
        /// Protected so derived classes can add to it. AffectedObjects builds a new Concat on each
        /// read, so items added after construction still appear when it is enumerated.
        /// </summary>
        protected readonly List<CoreObject> NamingObjects = new List<CoreObject>(4);

        protected BusNamingViolationBase(RT_Workspace.TErrorKind errorKind, CompiledData compiledData,
                                         ConnectionLink connectionLink)
            : base(errorKind)
        {
            CompiledData = compiledData;
            ConnectionLink = connectionLink;
        }

        public override string DocumentPath()
        {
            return ConnectionLink.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects => new CoreObject[] { ConnectionLink }.Concat(NamingObjects);
    }
}
