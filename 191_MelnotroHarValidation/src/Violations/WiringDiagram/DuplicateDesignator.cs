/*
 * Reports a designator that several wiring diagram objects share, with error kind
 * ERR_Har_DuplicateDesignator, and uses the same description resource as the layout drawing
 * variant. The caller supplies the designator, the objects and the document path.
 */
using System.Collections.Generic;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class DuplicateDesignator(string designator, IEnumerable<ICoreObject> objects, string ownerDocumentFilePath) : HarnessViolation(TErrorKind.ERR_Har_DuplicateDesignator)
    {
        private readonly string designator = designator;
        private readonly IEnumerable<ICoreObject> objects = objects;
        private readonly string ownerDocumentFilePath = ownerDocumentFilePath;

        public override string Description()
        {
            return string.Format(Resources.DuplicateDesignatorDescription, designator);
        }

        public override string DocumentPath()
        {
            return ownerDocumentFilePath;
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                // Yields the caller's objects in their own order; nothing here removes repeats or
                // null entries.
                foreach (ICoreObject o in objects)
                    yield return o;
            }
        }
    }
}
