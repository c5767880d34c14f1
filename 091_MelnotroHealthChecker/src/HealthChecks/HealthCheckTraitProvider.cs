/*
 * Maps each health-check id to the trait object that creates and describes that check. Every trait
 * is built from the same product features and board handed to the constructor, and both are
 * required. Get first looks in a dictionary keyed by id, then falls back to a switch that
 * constructs the matching trait. Ids outside the switch raise ArgumentException, so a new check
 * needs both its trait class and a case here.
 */
using System;
using System.Collections.Generic;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class HealthCheckTraitProvider : IHealthCheckTraitProvider
    {
        private readonly IProductFeatures productFeatures;
        private readonly IPCB_Board board;
        /// <summary>
        /// Looked up before any trait is built; an id found here is returned without constructing a
        /// new trait.
        /// </summary>
        private readonly IDictionary<THealthCheckId, IHealthCheckTypeTrait> cache;

        public HealthCheckTraitProvider(IProductFeatures argProductFeatures, IPCB_Board argBoard)
        {
            productFeatures = argProductFeatures;
            // Both arguments are checked at construction, so Get can pass them to traits without
            // further null checks.
            if (productFeatures == null)
                throw new ArgumentNullException("productFeatures");

            board = argBoard;
            if (board == null)
                throw new ArgumentNullException("board");

            cache = new Dictionary<THealthCheckId, IHealthCheckTypeTrait>();
        }

        IHealthCheckTypeTrait IHealthCheckTraitProvider.Get(THealthCheckId argHealthCheckId)
        {
            IHealthCheckTypeTrait result;
            // A hit returns the stored trait as is, so repeated ids give callers the same
            // instance.
            if (cache.TryGetValue(argHealthCheckId, out result))
                return result;

            // Each case constructs a new trait from the shared features and board; e.g.
            // eHealthCheckMicrosegmentsCopper yields a CopperMicrosegmentsCheckTrait, whose Create
            // in turn returns a CopperMicrosegmentsCheck.
            switch (argHealthCheckId)
            {
                case THealthCheckId.eHealthCheckBrokenRule:
                    result = new BrokenRuleCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckBrokenXSignals:
                    result = new BrokenXSignalsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckComponentOnNonSignalLayer:
                    result = new ComponentOnNonSignalLayerCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckComponentRotation360:
                    result = new Rotation360CheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckDuplicatedComponentDesignators:
                    result = new DuplicatedComponentDesignatorsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckEmbeddedBoardIncompatibleStack:
                    result = new PanelizedAndBoardStacksInconsistencyCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckLayerIndicesDisorder:
                    result = new LayerIndicesDisorderCheckTrait(productFeatures,board);
                    break;
                case THealthCheckId.eHealthCheckMicrosegmentsGraphics:
                    result = new GraphicsMicrosegmentsCheckTrait(productFeatures,board);
                    break;
                case THealthCheckId.eHealthCheckMicrosegmentsBoard:
                    result = new BoardMicrosegmentsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckMicrosegmentsCopper:
                    result = new CopperMicrosegmentsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckPadHoleLength:
                    result = new PadHoleLengthCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckReferencePointOutsideArea:
                    result = new ReferencePointOutsideAreaCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckSelfIntersections:
                    result = new SelfIntersectionsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckZeroAreaRegions:
                    result = new ZeroAreaRegionsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckShelvedPolygon:
                    result = new ShelvedPolygonCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckViaNoDrillSpan:
                    result = new ViaNoDrillSpanCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckAbsentTTFont:
                    result = new AbsentTTFontCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckUnusedxSignals:
                    result = new UnusedxSignalsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckUnusedFromTos:
                    result = new UnusedFromToCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckZeroAreaPolygons:
                    result = new ZeroAreaPolygonsCheckTrait(productFeatures, board);
                    break;
                case THealthCheckId.eHealthCheckCompMirroredFootprints:
                    result = new ComponentsMirroredFootprintsCheckTrait(productFeatures, board);
                    break;
                // Any id without a case is rejected rather than mapped to a default trait, so the
                // caller learns at once that no trait exists for it.
                default:
                    throw new ArgumentException("argHealthCheckId");
            }

            return result;
        }
    }
}
