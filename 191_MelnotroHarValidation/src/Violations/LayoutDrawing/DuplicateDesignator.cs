/*
 * Reports a designator that several layout drawing objects share, with error kind
 * ERR_Har_DuplicateLayoutDesignator. The caller supplies the designator, the clashing objects and
 * the document path, so none of these is derived from the objects themselves.
 */
using System.Collections.Generic;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.LayoutDrawing
{
    public class DuplicateDesignator(string designator, IEnumerable<ICoreObject> objects, string ownerDocumentFilePath) : HarnessViolation(TErrorKind.ERR_Har_DuplicateLayoutDesignator)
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
                // Each read enumerates the stored sequence again, so a deferred query passed to
                // the constructor is evaluated anew every time this property is read.
                foreach (ICoreObject o in objects)
                    yield return o;
            }
        }
    }
}
