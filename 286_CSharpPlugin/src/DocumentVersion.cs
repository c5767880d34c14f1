namespace CSharpPlugin
{
    /// <summary>
    /// The version of the format a document was saved in (its settings keep it). A document of
    /// another version loads its parts, but not its mates (DataModelSerializer.CheckVersion).
    /// Written from its callers.
    /// </summary>
    public class DocumentVersion
    {
        /// <summary>
        /// How a document's version compares with this program's; NotPresent first.
        /// </summary>
        public enum Quality
        {
            NotPresent,
            Older,
            Newer,
            Matched
        }

        /// <summary>
        /// The format version this program writes.
        /// </summary>
        public const int CurrentVersion = 2;

        public int Version { get; set; }

        /// <summary>
        /// Takes the document to the current version.
        /// </summary>
        public void Normalize()
        {
            Version = CurrentVersion;
        }

        public Quality CheckVersion() =>
            Version == CurrentVersion ? Quality.Matched : Version < CurrentVersion ? Quality.Older : Quality.Newer;
    }

    /// <summary>
    /// What a document keeps of itself beside its parts: its unique id and document id (the host's
    /// IMBA_ServerDocument reads them), saved as JSON by DocumentDataSerializer.
    /// </summary>
    public class DocumentData
    {
        public string UniqueID { get; set; }
        public string DocumentID { get; set; }

        public void CopyFrom(DocumentData other)
        {
            UniqueID = other.UniqueID;
            DocumentID = other.DocumentID;
        }
    }
}
