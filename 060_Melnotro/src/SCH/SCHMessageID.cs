namespace SCH
{
    /// <summary>
    /// The schematic robot manager's message ids (ISch_RobotManager.SendMessage), as the PDN analyzer
    /// (271) names them. Begin and end of a modification are 2 and 3, as 086, 145 and 312 send them;
    /// the registration of a new primitive has its number in no file of the tree: 4 stands for it
    /// here (the host stand-in reads none of them).
    /// </summary>
    public static class SCHMessageID
    {
        public const ushort SCHM_BeginModify = 2;
        public const ushort SCHM_EndModify = 3;
        public const ushort SCHM_PrimitiveRegistration = 4;
    }
}
