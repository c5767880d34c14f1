/*
 * Base for checks that report interface signals with no implementation.
 * HasInterfaceAnyUnimplementedSignals collects each signal whose Implementation is null, in
 * interface order, and returns true if there is at least one; otherwise the out list is null.
 */
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Validation.CheckEngine;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.ElectronicsSystemDesign.Base;

public abstract class InterfaceWithoutImplementationCheck : ProjectViolationCheck
{
    protected InterfaceWithoutImplementationCheck(TErrorKind[] errorKinds)
        : base(errorKinds)
    {
    }

    protected bool HasInterfaceAnyUnimplementedSignals(
        ElectronicsSystemDesignInterfaceInfo intf,
        out IReadOnlyList<ElectronicsSystemDesignSignalInfo> unimplementedSignals)
    {
        // The list is created on the first hit only, so an interface whose signals are all
        // implemented allocates nothing and returns null.
        List<ElectronicsSystemDesignSignalInfo>? unimplementedSignalsTemp = null;

        void AddUnimplementedSignal(ElectronicsSystemDesignSignalInfo unimplementedSignal)
        {
            unimplementedSignalsTemp ??= [];
            unimplementedSignalsTemp.Add(unimplementedSignal);
        }

        foreach (ElectronicsSystemDesignSignalInfo signal in intf.Signals)
        {
            if (signal.Implementation is null)
            {
                AddUnimplementedSignal(signal);
            }
        }

        unimplementedSignals = unimplementedSignalsTemp;

        return unimplementedSignals is not null;
    }
}
