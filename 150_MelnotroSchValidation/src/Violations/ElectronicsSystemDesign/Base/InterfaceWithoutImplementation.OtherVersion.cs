/*
 * Abstract base for reports of an interface whose signals are not all implemented; derived classes
 * pick the error kind through the protected constructor. It passes eConnectionCode_None for both
 * connection codes. The message lists the unimplemented signal names, while the document path and
 * the single affected object both come from the interface's SourceFuncConnectionLineLink.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.ElectronicsSystemDesign.Base
{
    public abstract class InterfaceWithoutImplementation : SchViolation
    {
        private readonly ElectronicsSystemDesignInterfaceInfo intf;
        private readonly IReadOnlyList<ElectronicsSystemDesignSignalInfo> unimplementedSignals;

        protected InterfaceWithoutImplementation(
            TErrorKind errorKind,
            ElectronicsSystemDesignInterfaceInfo intf, 
            IReadOnlyList<ElectronicsSystemDesignSignalInfo> unimplementedSignals
        ) : base(
            errorKind, 
            TConnectionCode.eConnectionCode_None, 
            TConnectionCode.eConnectionCode_None
        )
        {
            this.intf = intf;
            this.unimplementedSignals = unimplementedSignals;
        }

        public override string Description()
        {
            // Names are ordered with AlphaNumericComparatorFast rather than default string order
            // and joined by ", "; an empty list leaves nothing between the colon and the final
            // period.
            var names = string.Join(", ", unimplementedSignals
                .Select(unimplementedSignal => unimplementedSignal.Name)
                .OrderBy(
                    unimplementedSignalName => unimplementedSignalName, 
                    AlphaNumericComparatorFast.Instance
                )
            );
            return $"Interface {intf.Name} is not fully implemented. Unimplemented signals: {names}.";
        }

        public override string DocumentPath()
        {
            return intf.SourceFuncConnectionLineLink.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects =>
            intf.SourceFuncConnectionLineLink.ToSingleItemSequence<ConnectionLink>();
    }
}
