/*
 * Reports a layout bundle as empty, with warning kind WARN_Har_EmptyBundle. The one bundle
 * supplies the message argument, the document path and the single affected object.
 */
using System.Collections.Generic;
using Melnotro.Har.LayoutDrawing.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.LayoutDrawing
{
    public class EmptyBundleObject(HarnessBundle bundle) : HarnessViolation(TErrorKind.WARN_Har_EmptyBundle)
    {
        private readonly HarnessBundle harnessBundle = bundle;

        public override string Description()
        {
            // The bundle's Name, not a designator, is the format argument.
            return string.Format(Resources.EmptyBundleObjectDescription, harnessBundle.Name);
        }

        public override string DocumentPath()
        {
            return harnessBundle.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get { yield return harnessBundle; }
        }
    }
}
