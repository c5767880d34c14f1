/*
 * Sets up pin-function synchronization from a system document adapter to a flattened destination
 * document and collects the resulting modifications. The constructor reads the destination
 * project's managed grid and gathers, from each document, the hardware components of system
 * functions implemented on that grid. It then registers a single hardware-component comparator,
 * and CompareAndCreateModifications runs every registered comparator in order, gathering their
 * modifications.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.SystemDataModelInterfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.Adapters.System;
using Melnotro.Sch.Compilation.AdaptersUtils;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Synchronization.Comparators.System
{
    public class SdmComparatorsManager
    {
        private readonly SystemDocumentAdapter srcDocAdapter;
        private readonly DocumentFlattenedAdapter dstDocAdapter;
        /// <summary>
        /// Holds only the hardware-component comparator added in the constructor.
        /// </summary>
        private readonly List<SdmComparator> comparators = new List<SdmComparator>();
    
        public SdmComparatorsManager(SystemDocumentAdapter srcDocAdapter, DocumentFlattenedAdapter dstDocAdapter)
        {
            this.srcDocAdapter = srcDocAdapter;
            this.dstDocAdapter = dstDocAdapter;
            CollectHardwareComponentsComparator();
        }

        private void CollectHardwareComponentsComparator()
        {
            // The grid comes from the destination project and filters both documents, so source
            // and destination are compared on the same implementation.
            var dstProjectGrid = dstDocAdapter.Project.ProjectOptions.ManagedProjectGrid;

            IReadOnlyList<ComparisonObject> CollectHardwareComponents(IDocument document)
            {
                var hardwareComponents = new List<ComparisonObject>();
                var systemFunctions = document.DM_SystemFunctionsCount().GetObjects(document.DM_SystemFunction);
                foreach (var systemFunction in systemFunctions)
                {
                    // Only system functions whose implementation id equals the grid, ignoring
                    // case, contribute hardware components.
                    if (systemFunction.DM_ImplementationId().EqualsIgnoreCase(dstProjectGrid))
                    {
                        var systemHardwareComponents = systemFunction.DM_HardwareComponentsCount().GetObjects(systemFunction.DM_HardwareComponent);
                        foreach (var systemHardwareComponent in systemHardwareComponents)
                        {
                            hardwareComponents.Add(new ComparisonObject(systemHardwareComponent));
                        }
                    }
                }

                return hardwareComponents;
            }

            var srcHardwareComponents = CollectHardwareComponents(srcDocAdapter);
            var dstHardwareComponents = CollectHardwareComponents(dstDocAdapter);
            
            comparators.Add(new SdmComparator_HardwareComponents(srcDocAdapter, dstDocAdapter, srcHardwareComponents, dstHardwareComponents));
        }

        public ICollection<ISdmModification> CompareAndCreateModifications()
        {
            var modifications = new List<ISdmModification>();
            foreach (var comparator in comparators)
            {
                // AddRange enumerates each comparator's lazy sequence in full, which is when
                // matching, the pin comparators and all modification objects actually run.
                modifications.AddRange(comparator.CompareAndCreateModifications());
            }
            return modifications;
        }
    }
}
