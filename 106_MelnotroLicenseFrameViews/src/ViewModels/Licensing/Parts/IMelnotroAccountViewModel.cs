/*
 * Exposes whether the account shown has administrator rights.
 */
using System;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    public interface IMelnotroAccountViewModel
    {
        Boolean IsAdmin { get; }
    }
}
