/*
 * Shows WPF windows built by a factory, either as a dialog with a nullable result or without
 * waiting for one.
 */
using System;
using System.Windows;

namespace Melnotro.VariantManager.Contracts.Services
{
    public interface IUIService
    {
        bool? ShowDialog(Func<Window> factory);

        void Show(Func<Window> factory);
    }
}
