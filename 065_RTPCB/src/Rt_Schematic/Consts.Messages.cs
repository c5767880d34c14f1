namespace Rt_Schematic
{
    public partial class Consts
    {
        /// <summary>
        /// The robot manager's message arguments (IRobotManager.SendMessage): no destination sends to
        /// every robot, no source is the system, no data is no event payload.
        /// </summary>
        public const object c_BroadCast = null;
        public const object c_FromSystem = null;
        public const object c_NoEventData = null;
    }
}
