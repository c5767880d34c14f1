using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Handler called when the installation changes; wrapped by TInstallationChangeHandlerMethod.
    /// </summary>
    public delegate void TInstallationChangeHandler();
}
