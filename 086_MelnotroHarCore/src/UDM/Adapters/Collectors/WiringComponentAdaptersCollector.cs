/*
 * Fills the base collector's PartAdapters and ComponentAdapters from a wiring diagram's
 * components, multipart components included. A multipart component becomes one ComponentAdapter
 * whose parts are built from its resolved member components, and whose pins are all those parts'
 * pins joined in member order. Any other component becomes a ComponentAdapter with a single part
 * and that part's pins. The component list is sorted at the end.
 */
using Melnotro.Har.Base.Parts;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.Factories;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
	public class WiringComponentAdaptersCollector : ComponentAdaptersCollector
	{
		private readonly WiringDiagramAdapter wiringDiagramAdapter;

		public WiringComponentAdaptersCollector(WiringDiagramAdapter wiringDiagramAdapter, NetIndexCollector netIndexCollector) : base(netIndexCollector)
		{
			this.wiringDiagramAdapter = wiringDiagramAdapter;
		}

		protected override void Collect()
		{
			// Both lists are replaced rather than appended to, so a second Collect keeps nothing
			// from the first.
			PartAdapters = new List<PartAdapter>();
			ComponentAdapters = new List<ComponentAdapter>();

			foreach (var harnessComponentObj in wiringDiagramAdapter.Document.GetComponents(withMultipartComponents: true))
			{
				if (harnessComponentObj is HarnessMultipartComponent harnessMultipartComponent)
				{
					var partAdapters = new List<PartAdapter>();
					var pinAdapters = new List<PinAdapter>();

					// Ids that do not resolve to a HarnessComponent are skipped, so a multipart
					// component may end with fewer parts or none; one with none is left out.
					foreach (var componentId in harnessMultipartComponent.ComponentsIds)
					{
						if (wiringDiagramAdapter.Document.GetPlaceableObject(componentId) is HarnessComponent harnessComponent)
						{
							var partAdapter = BuildPartAdapter(harnessComponent, wiringDiagramAdapter);
							partAdapters.Add(partAdapter);
							// Pins are gathered part by part, so the component's pin list follows
							// the order of ComponentsIds.
							pinAdapters.AddRange(partAdapter.PinAdapters);
						}
					}

					if (partAdapters.Count == 0)
						continue;

					// The multipart object itself, not a member, is passed as the component's
					// source, with the project and options from the diagram's ProjectAdapter.
					var componentAdapter = new ComponentAdapter(Guid.NewGuid(), harnessComponentObj, partAdapters, pinAdapters, wiringDiagramAdapter,
						wiringDiagramAdapter.ProjectAdapter.Project, wiringDiagramAdapter.ProjectAdapter.ProjectOptions);

					PartAdapters.AddRange(partAdapters);
					ComponentAdapters.Add(componentAdapter);
				}
				else
				{
					// A plain component is its own single part.
					var partAdapter = BuildPartAdapter(harnessComponentObj, wiringDiagramAdapter);
					var componentAdapter = new ComponentAdapter(Guid.NewGuid(), harnessComponentObj, new List<PartAdapter> { partAdapter }, partAdapter.PinAdapters,
						wiringDiagramAdapter, wiringDiagramAdapter.ProjectAdapter.Project, wiringDiagramAdapter.ProjectAdapter.ProjectOptions);

					PartAdapters.Add(partAdapter);
					ComponentAdapters.Add(componentAdapter);
				}
			}

			SortComponentAdapters();
		}
	}
}
