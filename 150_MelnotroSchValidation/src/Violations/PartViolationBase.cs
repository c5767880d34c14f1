/*
 * Base for violations about a single Part. The part is the single affected object and supplies the
 * schematic path. The OrderByValue value is its designator followed by the string form of its
 * location.
 */
using System.Collections.Generic;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.Validation;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations
{
    public abstract class PartViolationBase : SchViolation
    {
        protected readonly Part Part;

        protected PartViolationBase(RT_Workspace.TErrorKind errorKind, Part part)
            : base(errorKind)
        {
            Part = part;
        }

        public override string DocumentPath()
        {
            return Part.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return Part;
            }
        }

        /// <summary>
        /// Appending the location gives parts that share a designator different values.
        /// </summary>
        protected override string OrderByValue => Part.Designator + Part.Location;
    }
}
