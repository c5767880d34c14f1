/*
 * Counts how many harness layout drawings and wiring diagrams are reported as opened, and sends
 * both totals to analytics under one scope. A caller reports each opening to
 * ReportDocumentOpening, then calls SendStatistics later.
 */
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.Design;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Performance;

namespace Melnotro.Har.Core.Performance
{
	public class HarnessProjectContentTracker
	{
		private const string ScopeName = "HAR.Project";
		private const string LayoutDocumentOpenings = "LayoutDocumentOpenings";
		private const string WiringDocumentOpenings = "WiringDocumentOpenings";

		private readonly HarnessProject harnessProject;

		private int wiringDocumentOpens;
		private int layoutDocumentOpens;

		public HarnessProjectContentTracker(HarnessProject harnessProject)
		{
			this.harnessProject = harnessProject;
		}

		public void ReportDocumentOpening(HarnessDocument harnessDocument)
		{
			// Only the two harness document kinds are counted. Any other document type, or null,
			// matches no case and is ignored.
			switch (harnessDocument)
			{
				case HarnessLayoutDrawing:
					layoutDocumentOpens++;
					break;
				case HarnessWiringDiagram:
					wiringDocumentOpens++;
					break;
			}
		}

		public void SendStatistics()
		{
			if (harnessProject is null) return;

			// Nothing is sent when the project has no documents. The counters are never reset, so
			// each send reports running totals.
			if (harnessProject.Documents.Values.Count() != 0)
			{
				AnalyticsUtils.TrackValue(ScopeName, LayoutDocumentOpenings, layoutDocumentOpens, true);
				AnalyticsUtils.TrackValue(ScopeName, WiringDocumentOpenings, wiringDocumentOpens, true);
			}
		}
	}
}
