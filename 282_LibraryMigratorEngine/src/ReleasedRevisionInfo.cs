namespace LibraryMigrator.Engine
{
    /// <summary>
    /// The item and revision under which an entity was found released on the server.
    /// </summary>
    public class ReleasedRevisionInfo
    {
        public string ItemGuid { get; set; }
        public string ItemHrid { get; set; }
        public string RevisionGuid { get; set; }
    }
}
