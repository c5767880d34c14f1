namespace DXP
{
    /// <summary>
    /// Who holds a file: the computer, user and process id read from its lock record.
    /// </summary>
    public struct TFileOwnershipDetails
    {
        public string ComputerName;
        public string UserName;
        public string ProcessID;
    }
}
