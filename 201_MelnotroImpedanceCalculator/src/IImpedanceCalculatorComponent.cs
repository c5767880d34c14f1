/*
 * Disposable component that hands out a basic or an advanced impedance calculator.
 */
using System;
using Melnotro.Infrastructure.Components;

namespace Melnotro.ImpedanceCalculator;

public interface IImpedanceCalculatorComponent : IComponent, IDisposable
{
    IImpedanceCalculator GetCalculator();

    IAdvancedImpedanceCalculator GetAdvancedCalculator();
}
