/*
 * Finds which NoErc directives apply to a schematic object. It combines NoErcs found through
 * connection links with those supplied by blankets that cover the object. An instance is bound to
 * one schematic and resolves links, blankets and objects through it. The static overloads work on
 * compiled signal and differential-pair info instead. The CoreObject overload dispatches on
 * runtime type to the pin, link, blanket-id or blanket-membership helpers and ORs partial results
 * together. Temporary NoErc lists come from an object pool and are wrapped in using scopes that
 * are disposed when each method exits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces.SolutionValidation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using NLog;
using ObjectPooling = Melnotro.Sch.Base.ObjectPooling;

namespace Melnotro.Sch.Validation.CheckEngine
{
    public partial class SuppressionProvider
    {
        private readonly SchematicData schematic;

        /// <summary>
        /// The constructor is private; the static factory is the only way to create an instance.
        /// </summary>
        private SuppressionProvider(SchematicData schematic)
        {
            this.schematic = schematic;
        }

        public static SuppressionProvider CreateSchematicSuppressionProvider(SchematicData schematic)
        {
            return new SuppressionProvider(schematic);
        }

        public static NoErcsCollectiveInfo GetNoErcsCollectiveInfo(SignalInfo signalInfo)
        {
            // A null signal yields Empty. Otherwise only objects typed eNoERC are taken, and their
            // values are cast to NoErc.
            return signalInfo == null ? NoErcsCollectiveInfo.Empty : NoErcsCollectiveInfo.Create(signalInfo.Objects.Where(obj => obj.Type == Rt_Schematic.TObjectId.eNoERC).Select(obj => obj.Value).Cast<NoErc>());
        }

        public static NoErcsCollectiveInfo GetNoErcsCollectiveInfo(DifferentialPairInfo differentialPair)
        {
            // Either side of the pair may be missing. The null-conditional then passes null, which
            // the signal overload turns into Empty before the two results are ORed.
            return NoErcsCollectiveInfo.Or(GetNoErcsCollectiveInfo(differentialPair.PositiveSignal?.Info), GetNoErcsCollectiveInfo(differentialPair.NegativeSignal?.Info));
        }

        /// <summary>
        /// Obtains the NoErcs collective from a PinBase instance.
        /// </summary>
        public NoErcsCollectiveInfo GetNoErcsCollectiveInfo(PinBase pin)
        {
            // A pin with no connection starts from Empty, so only blankets can contribute.
            NoErcsCollectiveInfo noErcsCollectiveInfo = NoErcsCollectiveInfo.Empty;

            if (pin.HasConnection())
            {
                noErcsCollectiveInfo = GetNoErcsCollectiveInfo(schematic.GetConnectionLink(pin.GetConnectionId()));
            }

            List < NoErc > noErcs = ObjectPooling.SchematicObjectPool.GetList<NoErc>();
            using var returnNoErcs = ObjectPooling.ListReturnScope.For(noErcs);
            foreach (Blanket blanketBase in schematic.GetBlankets())
            {
                // Skips blankets that carry no directives or do not contain this pin.
                if (blanketBase.GetDirectiveObjectsIds().Count == 0 || !PartUtils.IsPinBasePartOfBlanket(pin, blanketBase))
                {
                    continue;
                }
                CollectObjects(schematic.CoreObjectProvider, blanketBase.GetDirectiveObjectsIds(), noErcs);
            }

            // Because the return expression is evaluated before the using scope is disposed,
            // Create reads the pooled list while it is still in scope.
            return NoErcsCollectiveInfo.Or(noErcsCollectiveInfo, NoErcsCollectiveInfo.Create(noErcs));
        }

        /// <summary>
        /// Obtains a NoErc collective info from a CoreObject instance.
        /// </summary>
        public NoErcsCollectiveInfo GetNoErcsCollectiveInfo(CoreObject coreObject)
        {
            NoErcsCollectiveInfo noErcCollectiveInfo = NoErcsCollectiveInfo.Empty;
            switch (coreObject)
            {
                case Connection connection:
                    noErcCollectiveInfo = GetNoErcsCollectiveInfo(schematic.GetConnectionLink(connection.Id));
                    break;
                case ConnectionLink connectionLink:
                    noErcCollectiveInfo = GetNoErcsCollectiveInfo(connectionLink);
                    break;
                // ORs the results over every connection the label touches; a label with no
                // connections yields Empty.
                case NetLabel netLabel:
                {
                    foreach (var connectionId in netLabel.GetConnectionsIds())
                    {
                        noErcCollectiveInfo = NoErcsCollectiveInfo.Or(noErcCollectiveInfo, GetNoErcsCollectiveInfo(schematic.GetConnectionLink(connectionId)));
                    }

                    break;
                }
                case PartBase partBase:
                    switch (partBase)
                    {
                        // Connector-like objects take their NoErcs only from the links of their
                        // connected pins; unconnected pins add nothing.
                        case CrossSheetConnector _:
                        case Port _:
                        case PowerObject _:
                        {
                            foreach (var pin in partBase.GetPinsBase(false))
                            {
                                if (pin.HasConnection())
                                {
                                    noErcCollectiveInfo = NoErcsCollectiveInfo.Or(noErcCollectiveInfo, GetNoErcsCollectiveInfo(schematic.GetConnectionLink(pin.GetConnectionId())));
                                }
                            }
                            break;
                        }
                        case Part part:
                        {
                            // Parts and sheet symbols use only the blanket ids they report
                            // themselves, passed as a delegate, instead of testing every blanket.
                            noErcCollectiveInfo = GetNoErcsCollectiveInfo(part.GetBlanketsIds);
                            break;
                        }
                        case SheetSymbol sheetSymbol:
                        {
                            noErcCollectiveInfo = GetNoErcsCollectiveInfo(sheetSymbol.GetBlanketsIds);
                            break;
                        }
                        default:
                        {
                            // Any other PartBase falls back to checking membership against every
                            // blanket on the schematic.
                            noErcCollectiveInfo = GetNoErcsCollectiveInfo(partBase);
                            break;
                        }
                    }
                    break;
                case PinBase pin:
                    noErcCollectiveInfo = GetNoErcsCollectiveInfo(pin);
                    break;
                // These types never carry NoErcs of their own and return Empty without logging.
                case NoErc: case ParameterSetBase: case Probe:
                    break;                    
                default:
                    // Unrecognised types are logged at Error level, and Empty is returned rather
                    // than throwing.
                    Logger.Error("SuppresionProvider - unknown type: " + coreObject.GetType().Name);
                    break;
            }

            return noErcCollectiveInfo;
        }

        /// <summary>
        /// Obtains the NoErcs collective from a ConnectionLink instance.
        /// </summary>
        public NoErcsCollectiveInfo GetNoErcsCollectiveInfo(ConnectionLink connectionLink)
        {
            // The scope is passed by ref so the link call can fill it. The finally block disposes
            // it only after Create has been evaluated, and also when the call throws.
            var returnNoErcsFromBlanketsActive = new PooledObjectsReturnScope();
            try
            {
                return NoErcsCollectiveInfo.Create(connectionLink.GetNoErcsWithTheseFromBlanketsActive(schematic, true, ref returnNoErcsFromBlanketsActive));
            }
            finally
            {
                returnNoErcsFromBlanketsActive.Dispose();
            }
        }

        private NoErcsCollectiveInfo GetNoErcsCollectiveInfo(Func<IReadOnlyList<Layer2Id>> getBlanketsIds)
        {
            List<NoErc> noErcs = ObjectPooling.SchematicObjectPool.GetList<NoErc>();
            using var returnNoErcs = ObjectPooling.ListReturnScope.For(noErcs);

            // Every id the delegate returns is looked up as a Blanket, and that blanket's
            // directive objects are added to the pooled list.
            foreach (var blanketsId in getBlanketsIds())
            {
                var blanket = schematic.GetObject<Blanket>(blanketsId);
                CollectObjects(schematic.CoreObjectProvider, blanket.GetDirectiveObjectsIds(), noErcs);
            }
            return NoErcsCollectiveInfo.Create(noErcs);
        }

        private NoErcsCollectiveInfo GetNoErcsCollectiveInfo(PartBase part)
        {
            List<NoErc> noErcs = ObjectPooling.SchematicObjectPool.GetList<NoErc>();
            using var returnNoErcs = ObjectPooling.ListReturnScope.For(noErcs);

            foreach (Blanket blanketBase in schematic.GetBlankets())
            {
                // Blankets without directives are skipped before the membership test, which is the
                // more costly step.
                if (!blanketBase.GetDirectiveObjectsIds().Any())
                {
                    continue;
                }

                if (PartUtils.IsPartBasePartOfBlanket(part, blanketBase))
                {
                    CollectObjects(schematic.CoreObjectProvider, blanketBase.GetDirectiveObjectsIds(), noErcs);
                }
            }
            
            return NoErcsCollectiveInfo.Create(noErcs);
        }
        
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
