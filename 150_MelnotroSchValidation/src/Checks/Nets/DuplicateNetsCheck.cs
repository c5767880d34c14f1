/*
 * Finds signals and wide signals whose full names match when case is ignored. The first signal
 * seen under a name is stored in netsNames, and each later signal with that name produces a
 * violation that pairs it with the stored signal. For each of the two signals the code looks up
 * the connection of its source object in that object's schematic. When none exists, it builds a
 * detached placeholder Bus or Net so that the violation still has a connection to point at.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.CheckEngine.Attributes;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    [CheckInfo(TErrorKind.TE_DUP_NET_NAME)]
    public class DuplicateNetsCheck(): ProjectViolationCheck(TErrorKind.TE_DUP_NET_NAME)
    {
        /// <summary>
        /// The key is the full name, compared case-insensitively, so "VCC" and "vcc" count as
        /// duplicates.
        /// </summary>
        private readonly Dictionary<string, SignalInfo> netsNames = new(1103, StringComparer.OrdinalIgnoreCase);
        
        public override void VisitSignal(SignalInfo signal)
        {
            Visit(signal);
        }

        public override void VisitWideSignal(SignalInfo signal)
        {
            Visit(signal);
        }

        private void Visit(SignalInfo signal)
        {
            // The stored entry is never replaced, so a third signal with the same name is paired
            // with the first signal, not the second.
            if (netsNames.TryGetValue(signal.FullNameInfo.FullName, out SignalInfo? existedSignal))
            {
                string netName = GetNetName(signal);
                string documentPath = UDMUtils.DetermineDocumentPathFromSignals([existedSignal, signal]);

                // A missing source object maps to Layer2Id.Empty, so the schematic can be null. In
                // that case the connection stays null and no placeholder is built.
                SchematicData? existingSignalSchematic = Schematics.Get(existedSignal.FullNameInfo.SourceObject?.GetSchematicId() ?? Layer2Id.Empty);
                Connection? sourceObject1 = existingSignalSchematic?.GetObject<Connection>(UDMUtils.GetConnectionId(existedSignal.FullNameInfo.SourceObject));
                if (sourceObject1 is null && existingSignalSchematic is not null)
                {
                    sourceObject1 = CreatePlaceholderConnection(existedSignal.GetSignalType(), existingSignalSchematic, existedSignal.FullNameInfo.SourceObject);
                }

                SchematicData? signalSchematic = Schematics.Get(signal.FullNameInfo.SourceObject?.GetSchematicId() ?? Layer2Id.Empty);
                Connection? sourceObject2 = signalSchematic?.GetObject<Connection>(UDMUtils.GetConnectionId(signal.FullNameInfo.SourceObject));
                if (sourceObject2 is null && signalSchematic is not null)
                {
                    sourceObject2 = CreatePlaceholderConnection(signal.GetSignalType(), signalSchematic, signal.FullNameInfo.SourceObject);
                }

                AddViolation(new DuplicateNets(TErrorKind.TE_DUP_NET_NAME, netName, sourceObject1, sourceObject2, documentPath), SuppressionProvider.GetNoErcsCollectiveInfo(signal));
            }
            else
            {
                netsNames.Add(signal.FullNameInfo.FullName, signal);
            }
        }

        /// <summary>
        /// Builds a Bus for bus signals and a Net for all other types, gives it a fresh id and sets
        /// the schematic as its owner. A net label source is attached by id. A pin source gets a
        /// zero-length path at the pin's location and is connected at that point. Any other source
        /// kind gets a bare connection.
        /// </summary>
        private Connection CreatePlaceholderConnection(SignalType signalType, SchematicData schematic, CoreObject? sourceObject)
        {
            Connection connection;
            Layer2Id id = Layer2Id.Create();

            if (signalType == SignalType.eBus)
            {
                connection = new Bus(id);
            }
            else
            {
                connection = new Net(id);
            }

            connection.SetOwner(schematic);
            switch (sourceObject)
            {
                case NetLabel netLabel:
                    connection.ConnectNetLabel(netLabel.Id);
                    break;
                case PinBase pinBase:
                    Point point = pinBase.Location;
                    connection.SetPath([point, point]);
                    connection.ConnectPin(point, pinBase.Id);
                    break;
            }

            return connection;
        }
    }
}
