/*
 * Exposes whether the licensing view is connected to a private server.
 */
using System;

namespace Melnotro.License.FrameViews.ViewModels.Licensing
{
    public interface ILicensingViewModel
    {
        Boolean IsConnectedToPrivateServer { get; }
    }
}
