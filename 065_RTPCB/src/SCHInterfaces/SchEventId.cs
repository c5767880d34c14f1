namespace SCHInterfaces
{
    /// <summary>
    /// Ids of the events the schematic editor sends its robots (ISchEvent.GetId), numbered as the
    /// board editor's robot messages are (RT_PCB.Consts.PCBM_*): primitive registration stands where
    /// board registration does, and the schematic's own document unregistration and before-process-end
    /// follow the last of them.
    /// </summary>
    public static class SchEventId
    {
        public const ushort SCH_EV_NULLMESSAGE = 0x00;
        public const ushort SCH_EV_BEGINMODIFY = 0x01;
        public const ushort SCH_EV_PRIMITIVEREGISTRATION = 0x02;
        public const ushort SCH_EV_ENDMODIFY = 0x03;
        public const ushort SCH_EV_CANCELMODIFY = 0x04;
        public const ushort SCH_EV_CREATE = 0x05;
        public const ushort SCH_EV_DESTROY = 0x06;
        public const ushort SCH_EV_PROCESSSTART = 0x07;
        public const ushort SCH_EV_PROCESSEND = 0x08;
        public const ushort SCH_EV_PROCESSCANCEL = 0x09;
        public const ushort SCH_EV_YIELDTOROBOTS = 0x0A;
        public const ushort SCH_EV_CYCLEEND = 0x0B;
        public const ushort SCH_EV_CYCLESTART = 0x0C;
        public const ushort SCH_EV_SYSTEMINVALID = 0x0D;
        public const ushort SCH_EV_SYSTEMVALID = 0x0E;
        public const ushort SCH_EV_DOCUMENTUNREGISTRATION = 0x13;
        public const ushort SCH_EV_BEFOREPROCESSEND = 0x14;
    }
}
