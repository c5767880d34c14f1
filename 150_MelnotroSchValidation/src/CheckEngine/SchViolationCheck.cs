/*
 * Base for schematic checks: it attaches NoErc suppression to each reported violation and builds
 * that suppression from the markers on one or several objects. Several objects are combined with
 * And, so a violation is hidden only where the markers of every object agree.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Melnotro.Sch.Core.Compiled;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.Validation.Checks;
using Melnotro.Sch.Validation.Violations;

namespace Melnotro.Sch.Validation.CheckEngine
{
    public abstract class SchViolationCheck : ViolationCheckBase, ISchViolationCheck
    {
        protected SchViolationCheck(params TErrorKind[] errorKinds)
            : base(errorKinds)
        {
        }

        protected void AddViolation([NotNull] SchViolation violation, NoErcsCollectiveInfo suppressionProvider)
        {
            // Suppression is settled on the violation before it is handed to the base list.
            violation.ManageSuppression(suppressionProvider);
            AddViolation(violation);
        }

        protected NoErcsCollectiveInfo GetNoErcInfo(CoreObject? coreObject, ProjectData project)
            => coreObject is not null
                ? SuppressionProvider.CreateSchematicSuppressionProvider(coreObject.GetSchematic(project)).GetNoErcsCollectiveInfo(coreObject)
                : NoErcsCollectiveInfo.Empty;

        protected NoErcsCollectiveInfo GetNoErcInfoAll(IEnumerable<CoreObject?> coreObjects, ProjectData project)
        {
            var noErcsCollectiveInfos = coreObjects.Select(coreObject => GetNoErcInfo(coreObject, project)).ToList();

            // Folds all entries into slot 0. At least one object is needed, since an empty list
            // has no index 0. A null object gives Empty, which makes the whole result Empty.
            for (var i = 1; i < noErcsCollectiveInfos.Count; i++)
            {
                noErcsCollectiveInfos[0] = NoErcsCollectiveInfo.And(noErcsCollectiveInfos[0], noErcsCollectiveInfos[i]);
            }

            return noErcsCollectiveInfos[0];
        }
    }
}
