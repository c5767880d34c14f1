/*
 * Adapts a completion action to the host's local-comparison callback interface: once a finished
 * comparison result arrives, it runs the action and then reports any failure to the user.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.Vcs.Git.UI.Common
{
    /// <summary>
    /// DXPLocalComparison's IDXPLocalComparisonCallback impl.
    /// </summary>
    internal class DXPLocalComparisonCallback : IDXPLocalComparisonCallback, ISupportService
    {
        private readonly Action handler;
        public DXPLocalComparisonCallback(Action handler) => this.handler = handler;

        [DispId(6126)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Handle(object result)
        {
            // Results of another type, or results not yet done, are ignored, so the action runs
            // only for finished results.
            if (!(result is IDXPLocalComparisonResult dxpResult) || !dxpResult.GetIsDone())
            {
                return;
            }

            // This runs before the success check, so the action fires on failure too, ahead of the
            // error message.
            handler?.Invoke();

            if (!dxpResult.GetIsSuccess())
            {
                Utils.ShowError(dxpResult.GetErrorMessage(), "");
            }
        }

        [DispId(1023)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SupportsService(string argServiceName)
        {
            return argServiceName == "SupportService" || argServiceName == "DXPLocalComparisonCallback";
        }
    }
}
