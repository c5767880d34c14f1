/*
 * Reports an object placed off the grid at a given point. The constructor fixes the error kind to
 * OffGridWarning. The message joins the object's descriptor with the point, formatted in the
 * display units of that object's schematic.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.Validation;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Others
{
    public class OffGridObject : SchViolation
    {
        /// <summary>
        /// Used as-is in the message; the object's own location is not read, so the caller decides
        /// which point is reported.
        /// </summary>
        private readonly Point location;
        private readonly CoreObject affectedObject;

        public OffGridObject(Point location, CoreObject affectedObject) : base(RT_Workspace.TErrorKind.OffGridWarning)
        {
            this.location = location;
            this.affectedObject = affectedObject;
        }

        public override string Description()
        {
            return "Off grid " + ObjectsDescriptorsUtils.GetObjectDescriptor(affectedObject) + " at " +
                   GetLocationInCorrectForm(location, affectedObject.GetSchematicDisplaySystem());
        }

        public override string DocumentPath()
        {
            return affectedObject.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return affectedObject;
            }
        }
    }
}
