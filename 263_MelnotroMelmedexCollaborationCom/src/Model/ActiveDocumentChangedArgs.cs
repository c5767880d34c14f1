using System;

namespace Melnotro.Melmedex.Collaboration.Common.Model;

/// <summary>
/// Carries no data; handlers re-read the current document from the project manager service.
/// </summary>
public class ActiveDocumentChangedArgs : EventArgs
{
    public ActiveDocumentChangedArgs()
    { }
}
