/*
 * Base for violations about a pair of pins. The first pin's object gives the document path, and
 * both pins' objects are the affected objects, first pin first. The OrderByValue value joins the
 * two designators, each built with "." as separator.
 */
using System.Collections.Generic;

using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations
{
    public abstract class PinInfosViolationBase : SchViolation
    {
        protected readonly PinInfo Pin1;
        protected readonly PinInfo Pin2;

        protected PinInfosViolationBase(RT_Workspace.TErrorKind errorKind, PinInfo pin1, PinInfo pin2)
            : base(errorKind)
        {
            Pin1 = pin1;
            Pin2 = pin2;
        }

        public override string DocumentPath()
        {
            return Pin1.Value.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return Pin1.Value;
                yield return Pin2.Value;
            }
        }

        /// <summary>
        /// Order matters: swapping pin1 and pin2 gives a different value for the same two pins.
        /// </summary>
        protected override string OrderByValue => Pin1.GetDesignator(".") + Pin2.GetDesignator(".");
    }
}
