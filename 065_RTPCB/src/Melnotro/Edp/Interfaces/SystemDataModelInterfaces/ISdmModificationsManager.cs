/*
 * Groups a project's ISdmModification entries under its name and offers one parameterless call to
 * run them. By its name, that call targets entries whose Status is ePending and whose IsAccepted
 * is true.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.Interfaces.SystemDataModelInterfaces
{
    public interface ISdmModificationsManager
    {
        string ProjectName { get; }
        ICollection<ISdmModification> Modifications { get; }

        void ExecuteAllPendingAndAccepted();
    }
}
