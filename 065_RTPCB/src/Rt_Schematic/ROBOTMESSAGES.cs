namespace Rt_Schematic;

/// <summary>
/// Robot message the wiring diagram sends for a harness wire it created, asking the host to update
/// the element. Numbered after ClientMessageId.
/// </summary>
public enum ROBOTMESSAGES : ushort
{
	SCHM_REQUESTELEMENTUPDATE = 17
}
