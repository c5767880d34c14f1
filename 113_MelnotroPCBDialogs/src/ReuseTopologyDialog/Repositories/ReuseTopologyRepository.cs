/*
 * Wraps a layout replication context for one board. AnalyzeSelection builds the context from the
 * current selection, finds matching fragments and prepares the ordered source component models;
 * the getters, Replicate and GeneratePreview then read that shared context and model list. Every
 * public query returns an empty result or null while no context exists, whereas GeneratePreview
 * and the BaseComponent setter use the context directly and so need AnalyzeSelection to have run
 * first. Preview bitmaps arrive through the generator's event and are re-raised through
 * PreviewGenerated, and Dispose detaches that handler and disposes the context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using Melnotro.Common.Modularity.Messaging;


using Melnotro.PCB.Dialogs.ReuseTopologyDialog.Models;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels;
using Melnotro.Plugins.ReuseTopology;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Repositories
{
    public class ReuseTopologyRepository : IReuseTopologyRepository, IDisposable
    {
        /// <summary>
        /// Scope name under which every analytics value sent by this class is tracked.
        /// </summary>
        private static readonly string featureScope = "PCB.LayoutReplication";

        private RT_PCB.IPCB_Board board;

        private RTContext context;
        /// <summary>
        /// Replacing the context disposes the previous one. Assigning the same instance is ignored
        /// so the live context is not disposed, and assigning null, as Dispose does, only releases
        /// the current one.
        /// </summary>
        private RTContext RTContext
        {
            get { return context; }
            set
            {
                if (context == value) return;
                if (context != null)
                    context.Dispose();
                context = value;
            }
        }

        #region IReuseTopologyRepository

        /// <summary>
        /// Null until a context exists. The setter needs both a context and a non-null value, and
        /// it also pushes the component into the reference fragment, whose base component Replicate
        /// reads as its start location.
        /// </summary>
        public PcbComponentModel BaseComponent
        {
            get
            {
                if (RTContext == null)
                    return null;

                return baseSourceComponentModel;
            }

            set
            {
                baseSourceComponentModel = value;
                RTContext.ReferenceFragment.BaseComponent = baseSourceComponentModel.Component;
            }
        }



        private Plugins.ReuseTopology.Utils.PreviewGenerator previewGenerator;

        /// <summary>
        /// Raised with the repository as sender each time the generator hands back a bitmap.
        /// </summary>
        public event EventHandler<Bitmap> PreviewGenerated;

        #endregion

        #region Models
        private PcbComponentModel baseSourceComponentModel;
        /// <summary>
        /// Reference-fragment components in channel-then-designator order. GetTargetComponentModels
        /// walks this list, so every target block lists its components in the same positions.
        /// </summary>
        private List<PcbComponentModel> sourceComponentModels;
        #endregion

        public ReuseTopologyRepository(RT_PCB.IPCB_Board board)
        {
            this.board = board;

            previewGenerator = new Plugins.ReuseTopology.Utils.PreviewGenerator();
            previewGenerator.PreviewGenerated += HandlePreviewGenerated;
        }

        /// <summary>
        /// Builds a fresh context, which disposes the old one, and then throws
        /// AnalyzeSelectionException, after sending error analytics, when the selection holds no
        /// components or no matching fragment is found.
        /// </summary>
        public void AnalyzeSelection(CancellationToken cancellationToken)
        {
            RTContext = new RTContext(board);

            //Создать фрагмент из выделенной области
            if (!RTContext.CreatePcbFragmentFromSelection())
            {
                SendErrorAnalytics(AnalyzeSelectionErrorType.NoComponentsInSelection);
                throw new AnalyzeSelectionException(AnalyzeSelectionErrorType.NoComponentsInSelection, null, null);
            }

            // Cancellation returns normally without an exception and leaves the model list and
            // base model from any earlier run untouched, even though the context has already been
            // replaced.
            if (cancellationToken.IsCancellationRequested)
                return;

            //искать подходящие фрагменты
            RTContext.SearchMatchedFragments(cancellationToken);


            if (cancellationToken.IsCancellationRequested)
                return;

            // With no match, the most specific reason wins: a missing pad gives
            // NoMatchedComponentPin, otherwise a missing component gives NoMatchedComponent,
            // otherwise the generic NoMatchedFragmentsFound.
            if (RTContext.MatchedFragments.Count == 0)
            {
                if (RTContext.NoMatchedComponentPad != null)
                {
                    SendErrorAnalytics(AnalyzeSelectionErrorType.NoMatchedComponentPin);
                    throw new AnalyzeSelectionException(AnalyzeSelectionErrorType.NoMatchedComponentPin, RTContext.NoMatchedComponent, RTContext.NoMatchedComponentPad);
                }

                if (RTContext.NoMatchedComponent != null)
                {
                    SendErrorAnalytics(AnalyzeSelectionErrorType.NoMatchedComponent);
                    throw new AnalyzeSelectionException(AnalyzeSelectionErrorType.NoMatchedComponent, RTContext.NoMatchedComponent, RTContext.NoMatchedComponentPad);
                }

                SendErrorAnalytics(AnalyzeSelectionErrorType.NoMatchedFragmentsFound);
                throw new AnalyzeSelectionException(AnalyzeSelectionErrorType.NoMatchedFragmentsFound, null, null);
            }

            //Отправить данные на формирование UI

            sourceComponentModels = RTContext.ReferenceFragmentMapping.SrcComponentMappings.Values
                .OrderBy(x => x.SrcComponent.ChannelName)
                .ThenBy(x => x.SrcComponent.RefDes)
                .Select(x => new PcbComponentModel(x.DstComponent)).ToList();

            // The models just built wrap each mapping's DstComponent and are sorted by channel
            // name, then designator, so a component in channel A comes before any in channel B
            // whatever its designator. The base model is then found with First, which throws
            // InvalidOperationException if the context's base component is not in that list.
            if (cancellationToken.IsCancellationRequested)
                return;

            //установить главного
            baseSourceComponentModel = sourceComponentModels.First(x => x.Component == RTContext.ReferenceFragment.BaseComponent);
        }

        /// <summary>
        /// Returns the list instance built by the last completed analysis itself, not a copy; the
        /// result is empty before any context exists.
        /// </summary>
        public IEnumerable<PcbComponentModel> GetReferenceFragmentMapping()
        {
            if (RTContext == null) return Enumerable.Empty<PcbComponentModel>();

            return sourceComponentModels;
        }


        /// <summary>
        /// Builds one target block's component list by looking up, for each source model in order,
        /// its counterpart in the given fragment mapping, so the result lines up index for index
        /// with GetReferenceFragmentMapping.
        /// </summary>
        private List<PcbComponentModel> GetTargetComponentModels(Plugins.ReuseTopology.PcbFragments.PcbFragmentMapping fragmentMapping)
        {
            var models = new List<PcbComponentModel>();
            foreach (var model in sourceComponentModels)
            {
                var srcComponent = model.Component;
                var dstComponent = fragmentMapping.SrcComponentMappings[srcComponent].DstComponent;
                models.Add(new PcbComponentModel(dstComponent));
            }

            return models;
        }



        /// <summary>
        /// Splits matched fragments by RoutingDetectedCriteria into the two block lists; a key that
        /// no fragment produces leaves its list at the empty default.
        /// </summary>
        public ITargetBlocksData GetMatchedFragments()
        {
            var targetBlocksData = new TargetBlocksData();

            if (RTContext == null) return targetBlocksData;

            foreach (var group in RTContext.MatchedFragments.GroupBy(m => m.RoutingDetectedCriteria()))
            {
                // The query is deferred. Each enumeration of the stored sequence reruns
                // GetTargetComponentModels and creates new TargetBlock objects, so block identity
                // holds only within one enumeration.
                var targetBlocks = group
                    .Select(fragmentMapping => new
                    {
                        fragmentMapping = fragmentMapping,
                        components = GetTargetComponentModels(fragmentMapping)
                    })
                    .Select(targetBlockData => new TargetBlock(targetBlockData.components, targetBlockData.fragmentMapping));




                if (group.Key)
                    targetBlocksData.TargetBlocksRoutingDetected = targetBlocks;
                else
                    targetBlocksData.TargetBlocksNoRouting = targetBlocks;
            }

            return targetBlocksData;
        }

        /// <summary>
        /// Returns alternatives only when the context lists the model's component as a replaceable
        /// key and that key's list contains the same component. Each alternative is wrapped lazily
        /// in a new model, so every enumeration yields new instances.
        /// </summary>
        public IEnumerable<PcbComponentModel> GetReplaceableModels(PcbComponentModel componentModel)
        {
            if (RTContext == null) return Enumerable.Empty<PcbComponentModel>();

            var srcComponent = componentModel.Component;
            if (RTContext.ReplaceableComponents.ContainsKey(srcComponent) 
                && RTContext.ReplaceableComponents[srcComponent].Contains(componentModel.Component))
            {
                return RTContext.ReplaceableComponents[srcComponent].Select(x => new PcbComponentModel(x));
            }

            return Enumerable.Empty<PcbComponentModel>();
        }


        /// <summary>
        /// Records which replication options were on, whether the analysis found exactly one
        /// matching fragment (counted over all matches, not over the blocks replicated) and how
        /// many blocks were replicated. Nothing is sent when the monitor is missing or disabled.
        /// </summary>
        private void SendAnalytics(int replicatedCount, Plugins.ReuseTopology.ReplicationOptions options)
        {
            RT_AnalyticsMonitorInterface.IAnalyticsMonitor analyticsMonitor = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();

            if (analyticsMonitor == null || !analyticsMonitor.GetEnabled())
                return;

            analyticsMonitor.TrackFeatureBoolean(featureScope, "ComponentPlacement", options.HasFlag(Plugins.ReuseTopology.ReplicationOptions.CopyComponentPlacement));
            analyticsMonitor.TrackFeatureBoolean(featureScope, "RoutedNets", options.HasFlag(Plugins.ReuseTopology.ReplicationOptions.CopyRoutedNets));
            analyticsMonitor.TrackFeatureBoolean(featureScope, "DesignatorCommentsFormatting", options.HasFlag(Plugins.ReuseTopology.ReplicationOptions.CopyDesignatorAndCommentFormatting));
            analyticsMonitor.TrackFeatureBoolean(featureScope, "UnroutedObject", options.HasFlag(Plugins.ReuseTopology.ReplicationOptions.CopyUnroutedObjects));
            analyticsMonitor.TrackFeatureBoolean(featureScope, "InteractivePlacement", options.HasFlag(Plugins.ReuseTopology.ReplicationOptions.UseTheInteractivePlacement));

            analyticsMonitor.TrackFeatureBoolean(featureScope, "IsSingleBlockDetected", RTContext.MatchedFragments.Count == 1);

            analyticsMonitor.TrackFeatureValue(featureScope, "TotalBlocks", replicatedCount);
        }


        /// <summary>
        /// Maps each analysis error to a feature name and sends the enum's integer value.
        /// NoMatchedFragmentsFound and NoMatchedComponent share the NoBlocks name, so only the
        /// value tells them apart.
        /// </summary>
        private void SendErrorAnalytics(AnalyzeSelectionErrorType errorType)
        {
            RT_AnalyticsMonitorInterface.IAnalyticsMonitor analyticsMonitor = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();

            if (analyticsMonitor == null || !analyticsMonitor.GetEnabled()) return;

            switch (errorType)
            {
                case AnalyzeSelectionErrorType.NoComponentsInSelection:
                    analyticsMonitor.TrackFeatureValue(featureScope, "Empty", Convert.ToInt32(errorType));
                    break;
                case AnalyzeSelectionErrorType.NoMatchedFragmentsFound:
                case AnalyzeSelectionErrorType.NoMatchedComponent:
                    analyticsMonitor.TrackFeatureValue(featureScope, "NoBlocks", Convert.ToInt32(errorType));
                    break;
                case AnalyzeSelectionErrorType.NoMatchedComponentPin:
                    analyticsMonitor.TrackFeatureValue(featureScope, "NoCompConnection", Convert.ToInt32(errorType));
                    break;

            }
        }

        /// <summary>
        /// Places each block relative to the base component's current location, all inside one
        /// batch that the finally block closes with PostBatchProcess even if a placement throws.
        /// </summary>
        public void Replicate(IEnumerable<ITargetBlock> blocks, Plugins.ReuseTopology.ReplicationOptions options)
        {
            if (RTContext == null)
                return;

            var referenceComponent = RTContext.ReferenceFragment.BaseComponent;
            var startCoordinate = new Point(referenceComponent.Primitive.GetState_XLocation(),
                                            referenceComponent.Primitive.GetState_YLocation());


            int replicatedCount = 0;

            RTContext.PcbServer.PreBatchProcess();
            try
            {

                foreach (var block in blocks)
                {
                    // The count is raised before placing. An interactive placement that returns
                    // false takes the count back and ends the loop, so later blocks are skipped;
                    // for example, three blocks with the second declined give replicatedCount 1.
                    replicatedCount++;

                    // The cast requires blocks produced by GetMatchedFragments, and any other
                    // ITargetBlock throws InvalidCastException.
                    var targetBlock = (TargetBlock)block;
                    if (options.HasFlag(Plugins.ReuseTopology.ReplicationOptions.UseTheInteractivePlacement))
                    {
                        if (!RTContext.ReplicateFragmentInteractively(targetBlock.PcbFragmentMapping, startCoordinate.X, startCoordinate.Y, options))
                        {
                            --replicatedCount;
                            break;
                        }
                    }
                    else
                    {
                        RTContext.ReplicateFragmentAutomatically(targetBlock.PcbFragmentMapping, startCoordinate.X, startCoordinate.Y, options);
                    }
                }

                // Analytics and saving happen only when at least one block was placed. The mapping
                // is saved when any matched fragment, whether replicated or not, reports
                // ComponentMapChanged.
                if (replicatedCount > 0)
                {
                    SendAnalytics(replicatedCount, options);

                    var isMappingChanged = RTContext.MatchedFragments.Any(x => x.ComponentMapChanged);

                    if (isMappingChanged)
                        RTContext.SaveMappingData();
                }
            }
            finally
            {
                RTContext.PcbServer.PostBatchProcess();
            }
        }

        /// <summary>
        /// Needs a context from AnalyzeSelection. Any running generation is stopped and the preview
        /// board is cleared before the new fragment is set up at 500 by 500, so the new preview
        /// starts from an empty board.
        /// </summary>
        public void GeneratePreview(ITargetBlock block, Plugins.ReuseTopology.ReplicationOptions options)
        {
            //Отменяем обработку превью
            StopPreviewGeneration();

            var targetBlock = (TargetBlock)block;

            //Очищаем плату превью
            RTContext.ClearPrimsInPreviewBoard();

            RTContext.SetPreviewGeneratorParams(previewGenerator, targetBlock.PcbFragmentMapping, options, new Size(500, 500));

            //Запускаем таймер рендеринга превью
            previewGenerator.Start();
        }

        public void StopPreviewGeneration()
        {
            previewGenerator.Stop();
        }

        private void HandlePreviewGenerated(object sender, Bitmap arg)
        {
            PreviewGenerated?.Invoke(this, arg);
        }

        /// <summary>
        /// Detaching the handler stops further bitmaps from being re-raised. Setting the property
        /// to null disposes the context through its setter, after which the queries return empty
        /// results.
        /// </summary>
        public void Dispose()
        {
            previewGenerator.PreviewGenerated -= HandlePreviewGenerated;
            RTContext = null;
        }


        #region Helper
        class TargetBlocksData : ITargetBlocksData
        {
            /// <summary>
            /// Both lists default to empty, so a routing group with no fragments yields an empty
            /// sequence rather than null.
            /// </summary>
            public IEnumerable<ITargetBlock> TargetBlocksNoRouting { get; set; } = Enumerable.Empty<ITargetBlock>();
            public IEnumerable<ITargetBlock> TargetBlocksRoutingDetected { get; set; } = Enumerable.Empty<ITargetBlock>();
        }

        class TargetBlock : ITargetBlock
        {

            internal TargetBlock(IEnumerable<PcbComponentModel> components, Plugins.ReuseTopology.PcbFragments.PcbFragmentMapping pcbFragmentMapping)
            {
                Components = components;
                PcbFragmentMapping = pcbFragmentMapping;
            }
            public IEnumerable<PcbComponentModel> Components { get; private set; }

            internal Plugins.ReuseTopology.PcbFragments.PcbFragmentMapping PcbFragmentMapping { get; private set; }

            /// <summary>
            /// Swaps the component in both the displayed list and the fragment mapping that
            /// Replicate and GeneratePreview pass on. The new Components is a lazy projection over
            /// the previous one, matched with ==, so each switch adds one more layer that is
            /// evaluated on enumeration.
            /// </summary>
            public void SwitchComponent(PcbComponentModel oldModel, PcbComponentModel newModel)
            {
                Components = Components.Select(model => model == oldModel ? newModel : model);
                PcbFragmentMapping.SwitchTargetComponent(oldModel.Component, newModel.Component);
            }
        }
        #endregion
    }
}
