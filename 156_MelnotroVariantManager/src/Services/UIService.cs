/*
 * Shows WPF windows built by caller factories as children of the host client's main window, either
 * modally or modelessly; Initialize must run first, since both methods read the stored client.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Melnotro.VariantManager.Contracts.Services;
using RT_ClientServerInterface;

namespace Melnotro.VariantManager.Services;

internal class UIService : IUIService
{
    private IClient client;

    public void Initialize(IClient initClient)
    {
        client = initClient;
    }

    public bool? ShowDialog(Func<Window> factory)
    {
        Window window = factory();

        WindowInteropHelper helper = new WindowInteropHelper(window);
        // The owner handle is set before the window is shown, so the window opens owned by the
        // host window.
        helper.Owner = client.GetMainWindowHandle();

        return window.ShowDialog();
    }

    public void Show(Func<Window> factory)
    {
        Window window = factory();

        WindowInteropHelper helper = new WindowInteropHelper(window);
        helper.Owner = client.GetMainWindowHandle();

        window.Show();
    }
}
