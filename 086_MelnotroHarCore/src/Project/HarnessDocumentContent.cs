/*
 * Carries one document's load result from the parallel loader back to the caller.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.DesignUtils;

namespace Melnotro.Har.Core.Project
{
	internal struct HarnessDocumentContent
	{
		public bool Loaded { get; set; }
		public HarnessDocumentInfo Info { get; set; }
		public HarnessDocument HarnessDocument { get; set; }
		public HarnessDocumentBuilder HarnessDocumentBuilder { get; set; }
	}
}
