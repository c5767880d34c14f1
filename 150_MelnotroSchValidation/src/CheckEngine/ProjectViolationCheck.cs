/*
 * Base for checks that run once over the compiled project rather than once per schematic. Visit
 * with the project and compiled data stores the schematic collection and the compiled data. The
 * harness and NoErc helpers read those stored values, so this Visit must run first and overrides
 * should call the base. The other Visit methods are empty hooks that subclasses override for the
 * signals, pairs, parts and design items they check.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.VariantManagement;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Validation.Checks;

namespace Melnotro.Sch.Validation.CheckEngine
{
    public abstract class ProjectViolationCheck : SchViolationCheck
    {
        /// <summary>
        /// Both hold null until Visit assigns them, so any helper that reads them needs Visit to
        /// have run.
        /// </summary>
        protected ISchematicsCollection Schematics { get; private set; } = null!;
        protected CompiledData CompiledData { get; private set; } = null!;

        protected ProjectViolationCheck(params TErrorKind[] errorKinds)
            : base(errorKinds)
        {
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("SonarLint", "S2583")]
        protected string GetNetName(SignalInfo signal)
        {
            // SubSignalContext is tested first and gives, for example, "Element[3]: name". A
            // WideSignalContext gives "Bus Slice name", and any other context gives "Wire name".
            var signalContext = signal.Context;
            if (signalContext is SubSignalContext subSignalContext)
            {
                return $"Element[{subSignalContext.Index}]: {signal.FullNameInfo.FullName}";
            }

            return signalContext is WideSignalContext
                ? $"Bus Slice {signal.FullNameInfo.FullName}"
                : $"Wire {signal.FullNameInfo.FullName}";
        }

        /// <summary>
        /// Finds the schematic that holds the object in the stored collection and asks the signal
        /// utilities whether its pins reach a harness; the SheetEntry overload works the same way.
        /// </summary>
        protected bool IsConnectedToHarness(Port port)
        {
            var schematicData = port.GetSchematic(Schematics);
            return ConnectionSignalUtils.IsAnyConnectedToHarness(port.GetPinsBase(), schematicData);
        }

        protected bool IsConnectedToHarness(SheetEntry sheetEntry)
        {
            var schematicData = sheetEntry.GetSchematic(Schematics);
            return ConnectionSignalUtils.IsConnectedToHarness(sheetEntry, schematicData);
        }

        /// <summary>
        /// Takes the project from the stored compiled data, so like the harness helpers it depends
        /// on Visit having run.
        /// </summary>
        protected NoErcsCollectiveInfo GetNoErcInfo(CoreObject? coreObject)
            => GetNoErcInfo(coreObject, CompiledData.Project);

        protected NoErcsCollectiveInfo GetNoErcInfoAll(IEnumerable<CoreObject?> coreObjects)
            => GetNoErcInfoAll(coreObjects, CompiledData.Project);

        public virtual void Visit([NotNull] ProjectData project, CompiledData compiledData)
        {
            Schematics = compiledData.Project.Schematics;
            CompiledData = compiledData;
        }

        public virtual void VisitSignal(SignalInfo signal)
        {
        }

        public virtual void VisitWideSignal(SignalInfo signal)
        {
        }

        public virtual void VisitHarnessSignal(SignalInfo signal)
        {
        }

        public virtual void Visit([NotNull] DifferentialPairInfo differentialPair)
        {
        }

        public virtual void Visit([NotNull] IPartInfo partInfo)
        {
        }

        public virtual void Visit([NotNull] ElectronicsSystemDesignFunctionInfo function)
        {
        }

        public virtual void Visit([NotNull] ElectronicsSystemDesignInterfaceInfo intf)
        {
        }
    }
}
