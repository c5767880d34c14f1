/*
 * Base for collectors that build part and component adapters on first request. A subclass's
 * Collect fills both lists. The two getters run Collect only while their list is still null, so
 * the work is done once per instance. BuildPartAdapter is the shared helper that wraps a harness
 * component and its pins. Each pin's net indices come from the injected NetIndexCollector.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.Design;

namespace Melnotro.Har.Core.UDM.Adapters.Collectors
{
    public abstract class ComponentAdaptersCollector
    {
        protected NetIndexCollector NetIndexCollector { get; }

        /// <summary>
        /// Left null until a subclass's Collect assigns it; the getters test for that null to
        /// decide whether to collect.
        /// </summary>
        protected List<PartAdapter> PartAdapters { get; set; } = null!;
        protected List<ComponentAdapter> ComponentAdapters { get; set; } = null!;

        public ComponentAdaptersCollector(NetIndexCollector netIndexCollector)
        {
            NetIndexCollector = netIndexCollector;
        }

        public IReadOnlyList<PartAdapter> GetPartAdapters()
        {
            // Either getter can start collection. If Collect leaves this list unassigned, null is
            // returned despite the declared type.
            if (PartAdapters == null)
            {
                Collect();
            }
            return PartAdapters;
        }

        public IReadOnlyList<ComponentAdapter> GetComponentAdapters()
        {
            if (ComponentAdapters == null)
            {
                Collect();
            }
            return ComponentAdapters;
        }

        protected abstract void Collect();

        /// <summary>
        /// The part adapter is created first because each PinAdapter takes it as its parent. The
        /// pin list is handed to the part while still empty and then filled one pin per sub-object.
        /// </summary>
        protected PartAdapter BuildPartAdapter(HarnessComponentBase harnessComponent, DocumentAdapter documentAdapter)
        {
            List<PinAdapter> pinAdapters = new List<PinAdapter>();
            var partAdapter = new PartAdapter(Guid.NewGuid(), harnessComponent, pinAdapters, documentAdapter,
                documentAdapter.ProjectAdapter.Project, documentAdapter.ProjectAdapter.ProjectOptions);
            // The foreach casts each sub-object to HarnessPinBase, so a sub-object of any other
            // type throws InvalidCastException.
            foreach (HarnessPinBase har in harnessComponent.GetSubObjects())
            {
                var pinAdapter = new PinAdapter(Guid.NewGuid(), har, partAdapter, documentAdapter.ProjectAdapter);
                // Passes the collector's GetIndexFor method, so every pin resolves its nets
                // through the one shared NetIndexCollector.
                pinAdapter.SetNetsIndicesProvider(NetIndexCollector.GetIndexFor);
                pinAdapters.Add(pinAdapter);
            }
            return partAdapter;
        }

        /// <summary>
        /// Sorts both lists with their element types' own comparison; a subclass may override this
        /// to order them differently.
        /// </summary>
        protected virtual void SortComponentAdapters()
        {
            PartAdapters.Sort();
            ComponentAdapters.Sort();
        }
    }
}
