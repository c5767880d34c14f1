/*
 * Declares the reuse topology data layer: selection analysis that a CancellationToken can stop,
 * mapping and matched-fragment queries, replication of chosen target blocks, and preview
 * rendering. GeneratePreview returns void, so the image arrives as a Bitmap through the
 * PreviewGenerated event, and the interface extends IDisposable so holders must dispose it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.Models;
using Melnotro.Plugins.ReuseTopology;
using System.Threading;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Repositories
{
    /// <summary>
    /// Internal by default since it has no access modifier, unlike the public interface below.
    /// </summary>
    enum AnalyzeSelectionErrorType
    {
        NoComponentsInSelection,
        NoLocalNetsFound,
        NoMatchedFragmentsFound,
        NoMatchedComponent,
        NoMatchedComponentPin
    }

    public interface IReuseTopologyRepository : IDisposable
    {
        event EventHandler<Bitmap> PreviewGenerated;

        PcbComponentModel BaseComponent { get; set; }

        void AnalyzeSelection(CancellationToken cancellationToken);

        IEnumerable<PcbComponentModel> GetReferenceFragmentMapping();
        ITargetBlocksData GetMatchedFragments();
        IEnumerable<PcbComponentModel> GetReplaceableModels(PcbComponentModel componentModel);
        void Replicate(IEnumerable<ITargetBlock> blocks, ReplicationOptions options);        
        void GeneratePreview(ITargetBlock block, ReplicationOptions options);
        void StopPreviewGeneration();
    }
}
