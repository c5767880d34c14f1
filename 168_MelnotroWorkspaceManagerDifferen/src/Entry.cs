/*
 * COM-visible entry point whose single method returns the shared, lazily created difference
 * service.
 */
using System.Runtime.InteropServices;
using Melnotro.WorkspaceManager.Core;
using Differences.Interfaces;
using EDPI = Melnotro.Edp.Interfaces.V1;
using EDP = Melnotro.Edp.Classes.V1;

namespace Melnotro.WorkspaceManager.Differences
{
    /// <summary>
    /// With no generated class interface, COM clients reach this class only through the factory
    /// interface it implements.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Entry : IDifferenceServiceFactory
    {
        #region IDifferenceServiceFactory Members

        public IDifferenceService GetDifferenceService()
        {
            return DifferenceServiceFactory.DifferenceService;
        }

        #endregion
    }
}
