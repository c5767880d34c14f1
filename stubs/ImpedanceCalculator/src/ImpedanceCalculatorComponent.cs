// Stand-in for the impedance calculator component of the field-solver engine: the component the
// layer stack manager finds among the components of its folder (by its descriptor), handing out
// the closed-form calculator as both the basic and the advanced one.
using System;
using System.Collections.Generic;
using Melnotro.ImpedanceCalculator;
using Melnotro.ImpedanceCalculator.Components;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Stubs.ImpedanceCalculator
{
    public sealed class ImpedanceCalculatorComponent : IImpedanceCalculatorComponent
    {
        private readonly ClosedFormImpedanceCalculator calculator = new ClosedFormImpedanceCalculator();

        public ImpedanceCalculatorComponent(IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies)
        {
        }

        public static RuntimeComponentDescriptor[] GetRuntimeComponentDescriptors() => new[]
        {
            new RuntimeComponentDescriptor(ComponentReferences.ImpedanceCalculatorComponent.Id, ComponentType.Runtime,
                ComponentReferences.ImpedanceCalculatorComponentName, ComponentReferences.ImpedanceCalculatorComponentDescription,
                typeof(ImpedanceCalculatorComponent), true)
        };

        public IImpedanceCalculator GetCalculator() => calculator;

        public IAdvancedImpedanceCalculator GetAdvancedCalculator() => calculator;

        public void Dispose() => calculator.Cleanup();
    }
}
