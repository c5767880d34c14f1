/*
 * Describes one ESD interface instance: a name, its definition, the connection link it came from,
 * and the function infos it relates to. Signals are appended afterwards through AddSignal. The
 * related-functions list is stored by reference as passed, so later changes to that list show
 * through RelatedFunctions.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;

namespace Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign
{
    [DebuggerDisplay("ESD Interface Info {" + nameof(Name) + "}")]
    public class ElectronicsSystemDesignInterfaceInfo : Layer3ObjectBase
    {
        public string Name { get; }
        public ElectronicsSystemDesignInterface InterfaceDefinition { get; }
        public ConnectionLink SourceFuncConnectionLineLink { get; }
        public IReadOnlyList<ElectronicsSystemDesignFunctionInfo> RelatedFunctions { get; }
        public IReadOnlyList<ElectronicsSystemDesignSignalInfo> Signals => signals;

        /// <summary>
        /// Has no duplicate check, so adding the same signal twice lists it twice. Signals exposes
        /// this list directly.
        /// </summary>
        private readonly List<ElectronicsSystemDesignSignalInfo> signals = new List<ElectronicsSystemDesignSignalInfo>();

        public ElectronicsSystemDesignInterfaceInfo(
            string name,
            ElectronicsSystemDesignInterface interfaceDefinition,
            ConnectionLink sourceFuncConnectionLineLink,
            IReadOnlyList<ElectronicsSystemDesignFunctionInfo> relatedFunctions) : base(Layer3Id.Create())
        {
            Name = name;
            InterfaceDefinition = interfaceDefinition;
            SourceFuncConnectionLineLink = sourceFuncConnectionLineLink;
            RelatedFunctions = relatedFunctions;
        }

        public void AddSignal(ElectronicsSystemDesignSignalInfo signal)
        {
            signals.Add(signal);
        }
    }
}
