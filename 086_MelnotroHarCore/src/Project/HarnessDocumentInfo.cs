/*
 * Harness document descriptor that passes its full path straight to DocumentInfoBase.
 */
using Melnotro.Sch.Base.Project;

namespace Melnotro.Har.Core.Project
{
    public class HarnessDocumentInfo : DocumentInfoBase
    {
        public HarnessDocumentInfo(string fullPath) : base(fullPath)
        {
        }
    }
}
