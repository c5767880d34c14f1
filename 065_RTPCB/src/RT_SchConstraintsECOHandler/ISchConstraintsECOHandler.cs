/*
 * Declares one handler call per kind of constraint change. Each call takes a TECO_Mode first and
 * returns a one-byte bool. The add and modify calls, and the remove calls for rules and constraint
 * manager data, also carry a ref BSTR message. The remove calls for pin pairs, object classes,
 * members and differential pairs have no message and return only the bool. Modify calls take a
 * reference object and a target object of the same interface type. Calls bind by vtable position,
 * so the order of this list is part of the contract with the host.
 */
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_SchConstraintsECOHandler
{
    /// <summary>
    /// Carries out the engineering change orders that concern the schematic constraints: adding,
    /// removing and modifying pin pairs, object classes and their members, differential pairs,
    /// rules, clearance matrices and constraint manager data. In check mode each tells only whether
    /// the change can be made; the ref message describes the change made.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintsECOHandler
    {
        /// <summary>
        /// The ref string is sent to the callee, and whatever the callee leaves there replaces the
        /// managed string when the call returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleAddPinPairCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IPinPair pinPair, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleRemovePinPairCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IPinPair pinPair);
        /// <summary>
        /// This call has no message parameter, so the bool is the only outcome of a pin pair name
        /// change.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleModifyPinPairNameCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IPinPair referencePinPair, [MarshalAs(UnmanagedType.Interface)] IPinPair targetPinPair);
        /// <summary>
        /// The clearances matrix has only a modify call here, with no add or remove.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleModifyClearancesMatrixCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IClearancesMatrix referenceClearancesMatrix, [MarshalAs(UnmanagedType.Interface)] IClearancesMatrix targetClearancesMatrix, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleAddObjectClassCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IObjectClass referenceObjectClass, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleRemoveObjectClassCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IObjectClass objectToRemove);
        /// <summary>
        /// Takes the member together with two parent classes, a reference one and a target one. The
        /// remove call below takes a single parent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleAddMemberObjectClassCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IDMObject referenceMember, [MarshalAs(UnmanagedType.Interface)] IObjectClass referenceParent, [MarshalAs(UnmanagedType.Interface)] IObjectClass targetParent, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleRemoveMemberObjectClassCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IDMObject memberObject, [MarshalAs(UnmanagedType.Interface)] IObjectClass parentObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleModifyObjectClassNameCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IObjectClass referenceObjectClass, [MarshalAs(UnmanagedType.Interface)] IObjectClass objectClassToChange);
        /// <summary>
        /// Differential pairs have add and remove calls but no modify call in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleAddDifferentialPairCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IDifferentialPair differentialPair, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleRemoveDifferentialPairCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IDifferentialPair differentialPair);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleAddRuleCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IRule rule, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
        /// <summary>
        /// Rules and constraint manager data are the only groups whose remove call also returns a
        /// message.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleRemoveRuleCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IRule rule, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleModifyRuleCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IRule referenceRule, [MarshalAs(UnmanagedType.Interface)] IRule targetRule, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleAddConstraintManagerDataCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IConstraintManagerData data, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleModifyConstraintManagerDataCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IConstraintManagerData referenceData, [MarshalAs(UnmanagedType.Interface)] IConstraintManagerData targetData, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleRemoveConstraintManagerDataCommand(TECO_Mode mode, [MarshalAs(UnmanagedType.Interface)] IConstraintManagerData data, [MarshalAs(UnmanagedType.BStr)] ref string cmdResponseMsg);
    }
}
