namespace SCHInterfaces
{
    /// <summary>
    /// Host robot message ids: the messages that bracket a document's edits made as part of a save
    /// (the harness synchronizer sends them around its layout drawing updates).
    /// </summary>
    public static class TheRobotConsts
    {
        public enum RobotMoveToMessages : ushort
        {
            move_BeforeSavingDocument,
            move_AfterSavingDocument
        }
    }
}
