/*
 * Carries a component template's name plus its item and revision identifiers, as read from
 * template path data. The values are set once, in the constructor.
 */
namespace LibraryMigrator.Engine
{
    /// <summary>
    /// Represent the extracted data from component template path data.
    /// </summary>
    public class ComponentTemplateInfo
    {
        public string Name { get; private set; }
        public string ItemGuid { get; private set; }
        public string RevisionGuid { get; private set; }
        public string RevisionHrid { get; private set; }
        public string ItemHrid { get; private set; }
        
        /// <summary>
        /// Stores each argument as given, with no checks, so any of them may be null.
        /// </summary>
        public ComponentTemplateInfo(string name, string itemGuid, string revisionGuid, string revisionHrid, string itemHrid)
        {
            Name = name; ItemGuid = itemGuid; RevisionGuid = revisionGuid; RevisionHrid = revisionHrid; ItemHrid = itemHrid;
        }
    }
}
