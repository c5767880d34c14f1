/*
 * Common base for schematic violations. It passes the error kind and two connection codes, which
 * default to CC_NoReport, on to ViolationBase. It gives derived classes a way to name a connection
 * link from compiled occurrence data, with fallback text when no occurrence matches. It also sets
 * the suppression flag from collected No ERC information.
 */
using System.Linq;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Validation.CheckEngine;

namespace Melnotro.Sch.Validation.Violations
{
    public abstract class SchViolation : ViolationBase
    {
        protected SchViolation(RT_Workspace.TErrorKind errorKind,
                               RT_Workspace.TConnectionCode code1 = RT_Workspace.TConnectionCode.CC_NoReport,
                               RT_Workspace.TConnectionCode code2 = RT_Workspace.TConnectionCode.CC_NoReport)
            : base(errorKind, code1, code2)
        {
        }

        /// <summary>
        /// The link's first matching occurrence is chosen by connection type: any occurrence for a
        /// net, one with BusSignalIndex -1 for a bus, or one with an empty harness entries path for
        /// a signal harness. Other connection types look nothing up. A found occurrence returns its
        /// global signal's full name. Without one, a bus whose naming object yields bus signals
        /// gets an index range; for example, indices 0 and 7 give "N000-X[0..7]". Every other case
        /// returns "N000-X".
        /// </summary>
        protected string GetConnectionLinkName(ConnectionLink connectionLink, CompiledData compiledData, CoreObject namingObject = null)
        {
            ConnectionType connectionsType = connectionLink.GetConnectionsType();
            ObjectsOccurrencesCollector objectsOccurrencesCollector = compiledData.GetObjectsOccurrencesCollector();

            ObjectInfo objectOccurrence = null;
            switch (connectionsType)
            {
                case ConnectionType.eNet:
                    objectOccurrence = objectsOccurrencesCollector.GetConnectionLinkOccurrences(connectionLink.Id)
                                                                  .FirstOrDefault();
                    break;
                case ConnectionType.eBus:
                    objectOccurrence = objectsOccurrencesCollector.GetConnectionLinkOccurrences(connectionLink.Id)
                                                                  .FirstOrDefault(occurrence => occurrence.BusSignalIndex == -1);
                    break;
                case ConnectionType.eSignalHarness:
                    objectOccurrence = objectsOccurrencesCollector.GetConnectionLinkOccurrences(connectionLink.Id)
                                                                  .FirstOrDefault(occurrence => occurrence.HarnessEntriesPath.IsEmpty());
                    break;
            }

            if (objectOccurrence != null)
            {
                return objectOccurrence.GlobalSignal.FullNameInfo.FullName;
            }

            if (connectionsType == ConnectionType.eBus)
            {
                BusSignals busSignals = ConnectionSignalUtils.GetBusSignalsFromCoreObject(namingObject);
                if (busSignals != null)
                {
                    return $"N000-X[{busSignals.FirstSignalIdx}..{busSignals.LastSignalIdx}]";
                }
            }

            return "N000-X";
        }

        /// <summary>
        /// The flag is overwritten on each call, so the most recent No ERC information decides it.
        /// </summary>
        public void ManageSuppression(NoErcsCollectiveInfo noErcsInfo)
        {
            IsSuppressed = noErcsInfo.ShouldBeSuppressed(this);
        }
    }
}
