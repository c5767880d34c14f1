namespace Rt_Schematic;

/// <summary>
/// The schematic robots' messages that part 137's port edit broadcasts for the other ports it
/// moved: the edit ended or was cancelled. They are the robots' end-modify (3) and cancel-modify
/// (5) messages, the numbers 141's ECO and 137's editors send for them.
/// </summary>
public enum TRobotSchematicMessages
{
    robotSchMessages_EditEndNotOnObject = 3,
    robotSchMessages_CancelEditNotOnObject = 5
}

/// <summary>
/// The robots' messages around a change of an object that part 137's metric wire snapper sends
/// for each wire it snaps: begin-modify (2) before, end-modify (3) after, as 137's editors send them.
/// </summary>
public enum ESCH_Message
{
    eSCH_MSG_BEFORE_MODIFY = 2,
    eSCH_MSG_AFTER_MODIFY = 3
}
