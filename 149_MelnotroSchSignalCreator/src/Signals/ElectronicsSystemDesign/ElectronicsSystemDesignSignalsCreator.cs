/*
 * Builds function, interface and signal info objects for an electronics system design document.
 * CreateFunction registers each functional block's function by block id, and CreateInterface later
 * looks those ids up to attach the functions that an interface link touches, so blocks must be
 * created before the interfaces that use them. PreProcessFunctionalConnectionLineLinks must run
 * over all links before any CreateInterface call, because it marks which unlabeled interface
 * designators occur more than once and so need numbered names. Both dictionaries live as long as
 * the creator and nothing here clears them.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.ObjectPooling;

namespace Melnotro.Sch.SignalCreator.Signals.ElectronicsSystemDesign
{
    public class ElectronicsSystemDesignSignalsCreator
    {
        public ElectronicsSystemDesignSignalsCreator(ElectronicsSystemDesignDocumentData document)
        {
            this.document = document;
        }

        /// <summary>
        /// Dictionary.Add throws if the same functional block id is registered twice, so each block
        /// can be created only once per creator. Each key component is wrapped with a reference
        /// back to this function.
        /// </summary>
        public ElectronicsSystemDesignFunctionInfo CreateFunction(FunctionalBlock functionalBlock)
        {
            var function = new ElectronicsSystemDesignFunctionInfo(functionalBlock);
            functionalBlockIdToFunction.Add(functionalBlock.Id, function);

            foreach (ElectronicsSystemDesignKeyComponent keyComponent in functionalBlock.KeyComponents)
            {
                function.AddKeyComponent(new ElectronicsSystemDesignKeyComponentInfo(keyComponent, function));
            }

            return function;
        }

        /// <summary>
        /// Leaves one marker per designator: 0 when exactly one link with no instance label uses
        /// it, and 1 when two or more do. For example, three unlabeled links for "CAN" store 0
        /// after the first and 1 after the second, and the third keeps 1. Keys compare
        /// case-insensitively, so "can" and "CAN" are counted together.
        /// </summary>
        public void PreProcessFunctionalConnectionLineLinks(IEnumerable<ConnectionLink> funcConnectionLineLinks)
        {
            foreach (ConnectionLink funcConnectionLineLink in funcConnectionLineLinks)
            {
                // The scope is passed by ref to each GetConnections call and disposed in finally,
                // which also runs on every continue.
                var scope = new PooledObjectsReturnScope();
                try
                {
                    // A link where any line carries an instance label is named explicitly and
                    // takes no part in the numbering.
                    if (funcConnectionLineLink.GetConnections(document.ObjectProvider, ref scope).Cast<FunctionalConnectionLine>().Any(funcConnectionLine => funcConnectionLine.InstanceLabel.Length != 0))
                        continue;

                    FunctionalConnectionLine interfaceFunctionalConnectionLine = funcConnectionLineLink.GetConnections(document.ObjectProvider, ref scope).Cast<FunctionalConnectionLine>().FirstOrDefault(funcConnectionLine => funcConnectionLine.Designator.Length != 0);
                    if (interfaceFunctionalConnectionLine == null)
                        continue;

                    if (!interfaceNameToNextUnlabeledInstanceIndex.TryGetValue(interfaceFunctionalConnectionLine.Designator, out int nextUnlabeledInstanceIndex))
                    {
                        interfaceNameToNextUnlabeledInstanceIndex[interfaceFunctionalConnectionLine.Designator] = 0;
                        continue;
                    }
                    
                    if(nextUnlabeledInstanceIndex == 0)
                        interfaceNameToNextUnlabeledInstanceIndex[interfaceFunctionalConnectionLine.Designator] = 1;
                }
                finally
                {
                    scope.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns null when no connection line has a designator or when the repository has no
        /// interface of that name.
        /// </summary>
        public ElectronicsSystemDesignInterfaceInfo CreateInterface(ConnectionLink funcConnectionLineLink)
        {
            var scope = new PooledObjectsReturnScope();
            try
            {
                // Prefers a line that has both a designator and an instance label, and falls back
                // to any line that has a designator.
                var interfaceFunctionalConnectionLine = funcConnectionLineLink.GetConnections(document.ObjectProvider, ref scope).Cast<FunctionalConnectionLine>().FirstOrDefault(funcConnectionLine => funcConnectionLine.Designator.Length != 0 && funcConnectionLine.InstanceLabel.Length != 0);
                if (interfaceFunctionalConnectionLine == null)
                {
                    interfaceFunctionalConnectionLine = funcConnectionLineLink.GetConnections(document.ObjectProvider, ref scope).Cast<FunctionalConnectionLine>().FirstOrDefault(funcConnectionLine => funcConnectionLine.Designator.Length != 0);
                }

                if (interfaceFunctionalConnectionLine is null || 
                    !document.EsdInterfacesRepository.TryGetInterfaceByName(interfaceFunctionalConnectionLine.Designator, out ElectronicsSystemDesignInterface esdInterface))
                {
                    return null;
                }

                // An explicit instance label wins. If preprocessing saw several unlabeled links
                // for the designator, the counter is nonzero and yields Designator_1, Designator_2
                // and so on. Otherwise the bare designator is used. Example: a counter of 1 for
                // "CAN" gives "CAN_1" and stores 2, so the next link gets "CAN_2".
                string interfaceInstanceLabel = null;
                if (interfaceFunctionalConnectionLine.InstanceLabel.Length != 0)
                {
                    interfaceInstanceLabel = interfaceFunctionalConnectionLine.InstanceLabel;
                }
                else if (interfaceNameToNextUnlabeledInstanceIndex.TryGetValue(interfaceFunctionalConnectionLine.Designator, out int nextUnlabeledInstanceIndex) && nextUnlabeledInstanceIndex != 0)
                {
                    interfaceInstanceLabel = $"{interfaceFunctionalConnectionLine.Designator}_{nextUnlabeledInstanceIndex}";
                    interfaceNameToNextUnlabeledInstanceIndex[interfaceFunctionalConnectionLine.Designator] = nextUnlabeledInstanceIndex + 1;
                }
                else
                {
                    interfaceInstanceLabel = interfaceFunctionalConnectionLine.Designator;
                }

                var functions = new List<ElectronicsSystemDesignFunctionInfo>();
                // Pin ids from all connection lines are deduplicated first. Ids with no function
                // registered by CreateFunction are skipped without error, so the list can be
                // empty.
                foreach (var connectedFunctionalBlockId in funcConnectionLineLink.GetConnections(document.ObjectProvider, ref scope).SelectMany(connection => connection.GetConnectedPinsIds()).Distinct())
                {
                    if (functionalBlockIdToFunction.TryGetValue(connectedFunctionalBlockId, out var connectedFunction))
                    {
                        functions.Add(connectedFunction);
                    }
                }
                var schematicInterface = new ElectronicsSystemDesignInterfaceInfo(interfaceInstanceLabel, esdInterface, funcConnectionLineLink, functions);

                // Creates one signal info for each name the interface definition declares, each
                // pointing back to this interface.
                foreach (var signalName in esdInterface.DefinedSignals)
                {
                    var signal = new ElectronicsSystemDesignSignalInfo(signalName, schematicInterface);

                    schematicInterface.AddSignal(signal);
                }

                return schematicInterface;
            }
            finally
            {
                scope.Dispose();
            }
        }

        private readonly ElectronicsSystemDesignDocumentData document;
        private readonly Dictionary<Layer2Id, ElectronicsSystemDesignFunctionInfo> functionalBlockIdToFunction = new Dictionary<Layer2Id, ElectronicsSystemDesignFunctionInfo>();
        /// <summary>
        /// Keyed by designator, case-insensitive. A value of 0 means a single unlabeled use, and a
        /// nonzero value is the next suffix to hand out.
        /// </summary>
        private readonly Dictionary<string, int> interfaceNameToNextUnlabeledInstanceIndex = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    }
}
