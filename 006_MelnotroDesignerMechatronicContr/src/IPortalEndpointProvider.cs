using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// The portal the designer talks to (global or local) and its base address; 243's registry
    /// provider exports it.
    /// </summary>
    public interface IPortalEndpointProvider
    {
        bool IsGlobalPortal { get; }

        PortalVariant GetVariant();

        Uri GetBaseUri();
    }
}
