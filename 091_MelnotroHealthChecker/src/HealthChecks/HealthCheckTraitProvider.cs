using System;
using System.Collections.Generic;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
    /// <summary>
    /// Maps each health-check id to its trait.
    /// </summary>
    public class HealthCheckTraitProvider : IHealthCheckTraitProvider
    {
        private readonly IProductFeatures productFeatures;
        private readonly IPCB_Board board;
        /// <summary>
        /// The cache is only read here and never filled, so every call that gets past the lookup
        /// builds a new trait.
        /// </summary>
        private readonly IDictionary<THealthCheckId, IHealthCheckTypeTrait> cache;

        public HealthCheckTraitProvider(IProductFeatures argProductFeatures, IPCB_Board argBoard)
        {
            productFeatures = argProductFeatures;
            if (productFeatures == null)
                throw new ArgumentNullException("productFeatures");

            board = argBoard;
            if (board == null)
                throw new ArgumentNullException("board");

            cache = new Dictionary<THealthCheckId, IHealthCheckTypeTrait>();
        }

        /// <summary>
        /// Throws ArgumentException for any id with no case below; each new check needs its own
        /// case added.
        /// </summary>
        IHealthCheckTypeTrait IHealthCheckTraitProvider.Get(THealthCheckId argHealthCheckId)
        {
            IHealthCheckTypeTrait result;
            if (cache.TryGetValue(argHealthCheckId, out result))
                return result;

            switch (argHealthCheckId)
            {
                case THealthCheckId.eBrokenRuleCheck:
                    result = new BrokenRuleCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eBrokenXSignalsCheck:
                    result = new BrokenXSignalsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eComponentOnNonSignalLayerCheck:
                    result = new ComponentOnNonSignalLayerCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eRotation360Check:
                    result = new Rotation360CheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eDuplicatedComponentDesignatorsCheck:
                    result = new DuplicatedComponentDesignatorsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.ePanelizedAndBoardStacksInconsistencyCheck:
                    result = new PanelizedAndBoardStacksInconsistencyCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eLayerIndicesDisorderCheck:
                    result = new LayerIndicesDisorderCheckTrait(productFeatures,board);
                    break;
                case THealthCheckId.eGraphicsMicrosegmentsCheck:
                    result = new GraphicsMicrosegmentsCheckTrait(productFeatures,board);
                    break;
                case THealthCheckId.eBoardMicrosegmentsCheck:
                    result = new BoardMicrosegmentsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eCopperMicrosegmentsCheck:
                    result = new CopperMicrosegmentsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.ePadHoleLengthCheck:
                    result = new PadHoleLengthCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eReferencePointOutsideAreaCheck:
                    result = new ReferencePointOutsideAreaCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eSelfIntersectionsCheck:
                    result = new SelfIntersectionsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eZeroAreaRegionsCheck:
                    result = new ZeroAreaRegionsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eShelvedPolygonCheck:
                    result = new ShelvedPolygonCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eViaNoDrillSpanCheck:
                    result = new ViaNoDrillSpanCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eAbsentTTFontCheck:
                    result = new AbsentTTFontCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eUnusedxSignalsCheck:
                    result = new UnusedxSignalsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eUnusedFromToCheck:
                    result = new UnusedFromToCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eZeroAreaPolygonCheck:
                    result = new ZeroAreaPolygonsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eComponentsMirroredFootprintsCheck:
                    result = new ComponentsMirroredFootprintsCheckTrait(productFeatures, board);
                    break;
                default:
                    throw new ArgumentException("argHealthCheckId");
            }

            return result;
        }
    }
}
