/*
 * Generic base for violations tied to one connection item, whose type must be both a CoreObject
 * and an IConnectionItem. That item supplies the document path, is the single affected object, and
 * its name is the OrderByValue value.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Validation.Violations;

namespace Melnotro.Sch.Validation.Violations
{
    public abstract class BusViolationBase<T> : SchViolation
        where T : CoreObject, IConnectionItem
    {
        protected T ConnectionItem { get; }

        protected BusViolationBase(RT_Workspace.TErrorKind errorKind, T connectionItem)
            : base(errorKind)
        {
            ConnectionItem = connectionItem;
        }

        public override string DocumentPath()
        {
            return ConnectionItem.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return ConnectionItem;
            }
        }

        protected override string OrderByValue => ConnectionItem.GetName();
    }
}
