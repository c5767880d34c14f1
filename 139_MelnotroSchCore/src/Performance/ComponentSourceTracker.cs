/*
 * Counts placed schematic components by the kind of library they came from and sends those counts
 * to analytics. Each placement is classified by trying checks in a fixed order: vault GUID first,
 * then the source library's file extension (integrated library, database library, schematic
 * library, simulation model). The first check that claims the component stops the chain. Counts
 * live in one dictionary shared by the single instance and are added to under a lock.
 * SendStatistics reports every non-zero count on the main context and keeps the counts, so later
 * calls report running totals.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base.Performance;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Objects;
using DXP;
using RT_IntegratedLibrary;
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melnotro.Sch.Core.Performance
{
    public class ComponentSourceTracker : IComponentSourceTracker
    {
        /// <summary>
        /// Single shared instance, so counts from every placement end up in the same dictionary.
        /// </summary>
        public static ComponentSourceTracker Instance { get; } = new ComponentSourceTracker();

        private enum SourceType
        {
            ContentVault,
            Melnotro365,
            OnPremServer,
            IntegratedLibrary,
            DatabaseLibrary,
            SVNDatabaseLibrary,
            SchematicLibrary,
            ProjectSchematicLibrary,
            SpiceModel
        }

        private const string ScopeName = "LibraryPlacement";
        private const string MelnotroContentVaultName = "Melnotro Content Vault";

        /// <summary>
        /// Keyed by source type; a type appears only after its first placement.
        /// </summary>
        private readonly Dictionary<SourceType, int> occurrences = new Dictionary<SourceType, int>();

        public void SendStatistics()
        {
            ContextSwitcher.MainContextSync(() =>
            {
                foreach (var occurrence in occurrences.Where(occurrence => occurrence.Value > 0))
                {
                    // The key is the enum name, e.g. "IntegratedLibrary", tracked under the
                    // "LibraryPlacement" scope.
                    AnalyticsUtils.TrackValue(ScopeName, occurrence.Key.ToString(), occurrence.Value);
                }
            });
        }

        public void ComponentPlaced(ISchDataComponent component)
        {
            ProcessComponentData(component.GetVaultGUID(), component.GetSourceLibraryName());
        }

        private void ProcessComponentData(string vaultGuid, string sourceLibraryName)
        {
            // Vault components are checked first, so a vault GUID wins over any file extension in
            // the library name.
            if (TryProcessVaultComponent(vaultGuid, sourceLibraryName))
            {
                return;
            }

            string libFileExtension = Path.GetExtension(sourceLibraryName);

            if (TryProcessIntLibComponent(libFileExtension))
            {
                return;
            }

            if (TryProcessDbLibComponent(libFileExtension))
            {
                return;
            }

            if (TryProcessSchematicComponent(sourceLibraryName, libFileExtension))
            {
                return;
            }

            // A component with an extension that no check recognises is not counted at all.
            TryProcessSimulationComponent(libFileExtension);
        }

        private bool TryProcessIntLibComponent(string libFileExtension)
        {
            // Extension comparisons ignore case, so ".intlib" and ".IntLib" are both counted.
            if (".IntLib".Equals(libFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                IncreaseOccurrencesByType(SourceType.IntegratedLibrary);
                return true;
            }

            return false;
        }

        private bool TryProcessDbLibComponent(string libFileExtension)
        {
            if (".DbLib".Equals(libFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                IncreaseOccurrencesByType(SourceType.DatabaseLibrary);
                return true;
            }

            if (".SvnDbLib".Equals(libFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                IncreaseOccurrencesByType(SourceType.SVNDatabaseLibrary);
                return true;
            }

            return false;
        }
        private bool TryProcessSimulationComponent(string libFileExtension)
        {
            if (".mdl".Equals(libFileExtension, StringComparison.OrdinalIgnoreCase)
                || ".ckt".Equals(libFileExtension, StringComparison.OrdinalIgnoreCase)
                || ".lib".Equals(libFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                IncreaseOccurrencesByType(SourceType.SpiceModel);
                return true;
            }

            return false;
        }

        private bool TryProcessSchematicComponent(string sourceLibraryName, string libFileExtension)
        {
            // Any ".SchLib" source is counted as one of the two schematic types below, so this
            // check always claims it.
            if (!".SchLib".Equals(libFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            IIntegratedLibraryManager integratedLibraryManager = EDP.Utils.LoadIntegratedLibraryManager();
            // Without the integrated library manager there is no list of installed libraries, so
            // the component is treated as a project library.
            if (integratedLibraryManager == null)
            {
                IncreaseOccurrencesByType(SourceType.ProjectSchematicLibrary);
                return true;
            }

            int installedLibraryCount = integratedLibraryManager.InstalledLibraryCount();
            for (int i = 0; i < installedLibraryCount; i++)
            {
                string installedLibraryPath = integratedLibraryManager.InstalledLibraryPath(i);
                // Only the file name of each installed library path is compared, e.g.
                // "Resistors.SchLib" matches an installed path that ends in "Resistors.SchLib",
                // whatever its folder.
                if (sourceLibraryName.Equals(Path.GetFileName(installedLibraryPath), StringComparison.OrdinalIgnoreCase))
                {
                    IncreaseOccurrencesByType(SourceType.SchematicLibrary);
                    return true;
                }
            }

            IncreaseOccurrencesByType(SourceType.ProjectSchematicLibrary);
            return true;
        }

        private bool TryProcessVaultComponent(string vaultGuid, string sourceLibraryName)
        {
            if (string.IsNullOrEmpty(vaultGuid))
            {
                return false;
            }

            // This name comparison is ordinal, so unlike the extension checks it is
            // case-sensitive.
            if (MelnotroContentVaultName.Equals(sourceLibraryName, StringComparison.Ordinal))
            {
                IncreaseOccurrencesByType(SourceType.ContentVault);
                return true;
            }

            var vauitManager = IoCProvider.Resolve<IEDMS_VaultManager>();
            // The wrapper is disposed when the method returns, releasing the vault object returned
            // by the manager.
            using var installedVaultByGUID = new ComWrapperExt<IEDMS_Vault>(vauitManager.GetInstalledVaultByGUID(vaultGuid), vauitManager);
            if (installedVaultByGUID.Value != null)
            {
                // The count goes to OnPremServer when the AFS manager is missing or does not
                // report the vault as a workspace.
                IncreaseOccurrencesByType(Edms.GetAfsManager()?.IsWorkspace(installedVaultByGUID.Value) == true ? SourceType.Melnotro365 : SourceType.OnPremServer);
            }

            // A non-empty GUID always ends the chain here, even when no installed vault matched
            // and nothing was counted.
            return true;
        }

        private void IncreaseOccurrencesByType(SourceType sourceType)
        {
            // The lock covers the read and the write together, so concurrent placements of the
            // same type cannot lose an increment.
            lock (occurrences)
            {
                if (occurrences.TryGetValue(sourceType, out var occurrenceCount))
                {
                    occurrences[sourceType] = ++occurrenceCount;
                    return;
                }

                occurrences.Add(sourceType, 1);
            }
        }
    }
}
