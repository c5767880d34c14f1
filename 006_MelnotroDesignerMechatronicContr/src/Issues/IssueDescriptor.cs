namespace Melnotro.Designer.Mechatronic.Contracts.Issues
{
    /// <summary>
    /// An issue found in a design (an error or warning about one of its objects), as the checks
    /// report it and the error dialogs show it.
    /// </summary>
    public class IssueDescriptor
    {
        public IssueDescriptor()
        {
        }

        public IssueDescriptor(string objectId, BoardObjectType objectType, LogEntry.LogType logType, LogEntry.Status level, string message)
        {
            ObjectId = objectId;
            ObjectType = objectType;
            LogType = logType;
            Level = level;
            Message = message;
        }

        public LogEntry.Status Level { get; set; }

        public LogEntry.LogType LogType { get; set; }

        public string Message { get; set; }

        public string Details { get; set; }

        public string Caption { get; set; }

        public string ObjectId { get; set; }

        public BoardObjectType ObjectType { get; set; }

        public string ProductInfo { get; set; }

        public string Url { get; set; }

        public string UrlName { get; set; }

        public override string ToString()
        {
            return $"{Level} {LogType} {ObjectType} {ObjectId}: {Message}";
        }
    }
}
