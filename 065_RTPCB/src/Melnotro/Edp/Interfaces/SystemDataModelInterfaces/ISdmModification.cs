/*
 * Describes one system data model modification: its kind (add or remove a hardware component or
 * pin function), its status, an accepted flag, and the object it concerns. AssociatedObject and
 * IsAccepted are the only settable members, and ObjectsAllowedForAssociation lists candidate
 * objects. ExecutionResult is a nullable bool, so it has a third state, null, besides true and
 * false.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.Interfaces.SystemDataModelInterfaces
{
    public enum SdmModificationKind
    {
        eAddHardwareComponent,
        eRemoveHardwareComponent,
        eAddPinFunction,
        eRemovePinFunction
    }

    public enum SdmModificationStatus
    {
        /// <summary>
        /// ePending is 0, so an unset status reads as pending.
        /// </summary>
        ePending,
        eExecuted
    }
    
    public interface ISdmModification
    {
        SdmModificationStatus Status { get; }
        bool IsAccepted { get; set; }
        SdmModificationKind Kind { get; }
        ISdmModificationObject Object { get; }
        ISdmModificationObject AssociatedObject { get; set; }

        IEnumerable<ISdmModificationObject> ObjectsAllowedForAssociation { get; }

        bool? ExecutionResult { get; }
        string ExecutionMessage { get; }
    }
}
