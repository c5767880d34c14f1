using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// Room name, scope expression and layer captured once for comparison.
    /// </summary>
    class Room : DMObject
    {
        public string RoomName { get; }
        public string Scope1Expression { get; }
        public int Layer { get; }

        public Room(IRoom room) : base(room)
        {
            // Unnull turns an unset name into a non-null string, so comparisons need no null
            // checks.
            RoomName = room.DM_RoomName().Unnull(); // This property may be null because it does not have to be set (just like the Name property).
            Scope1Expression = room.DM_Scope1Expression().Unnull();
            Layer = room.DM_Layer();
        }
    }
}
