/*
 * Implements two harness utility interfaces by handing out helper objects. Save/load utilities
 * come from a single shared instance. The data model utilities and the spatial analysis manager
 * come from GetOrCreate calls fed by the watcher provider, which is invoked on each request rather
 * than read once at construction. Every GetDragDropTarget call returns a new proxy for the given
 * document and painter.
 */
using System;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Interactive.DragDrop;
using Melnotro.Har.Core.SpatialAnalysis;
using Melnotro.Sch.DataModel.Utils.Harness;
using SCHInterfaces;
using Rt_Schematic;

namespace Melnotro.Har.Core.Utils
{
    public class HarnessUtils : IHarnessUtils, ISch_HarnessUtils
    {
        private Func<HarnessChangesWatcher> HarnessChangesWatcherProvider { get; }

		public HarnessUtils(Func<HarnessChangesWatcher> harnessChangesWatcherProvider)
        {
            HarnessChangesWatcherProvider = harnessChangesWatcherProvider;
        }

        public IHarnessSaveLoadUtils SaveLoadUtils()
        {
	        return HarnessSaveLoadUtils.Instance;
        }

        public IHarnessDataModelUtils DataModelUtils()
        {
            return HarnessDataModelUtils.GetOrCreate(HarnessChangesWatcherProvider());
        }

        public ISpatialAnalysisContextsManager SpatialAnalysisContextsManager()
        {
            return SpatialAnalysis.SpatialAnalysisContextsManager.GetOrCreate(HarnessChangesWatcherProvider());
        }

        public object GetDragDropTarget(ISchDocument document, ISCHPainter painter)
        {
            return new HarnessDragDropTargetProxy(document, painter);
        }
    }
}
