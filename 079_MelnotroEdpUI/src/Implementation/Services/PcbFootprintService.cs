/*
 * Resolves PCB footprints to their library file paths through the integrated library manager.
 * Results are cached per key for the life of the service instance. GetFootprint returns a cached
 * entry whenever one exists, and only runs the lookup when forceLoad is set. Whatever that lookup
 * returns is then cached, so later calls skip the library manager even without forceLoad.
 */
using Melnotro.Edp.UI.Contracts;
using Melnotro.Edp.UI.Contracts.Services;
using RT_IntegratedLibrary;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Melnotro.Edp.UI.Implementation.Services
{
    [Export(typeof(IPcbFootprintService))]
    public class PcbFootprintService : IPcbFootprintService
    {
        private readonly Dictionary<KeyPcbFootprint, PcbFootprintInfo> cacheFootprints = new Dictionary<KeyPcbFootprint, PcbFootprintInfo>();

        public PcbFootprintInfo GetFootprint(KeyPcbFootprint keyPcbFootprint, bool forceLoad)
        {
            if (cacheFootprints.TryGetValue(keyPcbFootprint, out PcbFootprintInfo pcbFootprint))
                return pcbFootprint;

            // Without forceLoad, an uncached key returns the default value left by the failed
            // TryGetValue, and nothing is cached.
            if (forceLoad)
            {
                pcbFootprint = FindPcbFootprint(keyPcbFootprint);
                cacheFootprints[keyPcbFootprint] = pcbFootprint;
            }

            return pcbFootprint;
        }

        private PcbFootprintInfo FindPcbFootprint(KeyPcbFootprint keyPcbFootprint)
        {
            IIntegratedLibraryManager integratedLibraryManager = EDP.Utils.LoadIntegratedLibraryManager();
            string footprintFile = integratedLibraryManager.FindDatafileEntityDatafilePath(keyPcbFootprint.LibIdentifierKind, keyPcbFootprint.LibraryIdentifier, keyPcbFootprint.Name, "PCBLIB", true);
            string sourceFootprintFile = string.Empty;
            // The source path is looked up only after a compiled path was found. Otherwise the
            // source path stays empty.
            if (!string.IsNullOrEmpty(footprintFile))
            {
                sourceFootprintFile = integratedLibraryManager.FindDatafileEntitySourceDatafilePath(keyPcbFootprint.LibIdentifierKind, keyPcbFootprint.LibraryIdentifier, keyPcbFootprint.Name, "PCBLIB", true);
            }

            return new PcbFootprintInfo(keyPcbFootprint.Name, footprintFile, sourceFootprintFile);
        }
    }
}
