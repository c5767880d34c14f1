using System.Collections.Generic;

namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// A design file of a revision as the explorer lists it: its name, kind, icon, the files under
    /// it and the templates it was made from.
    /// </summary>
    public class EdmRecordWrapper
    {
        public string HRID { get; set; }

        public string Caption { get; set; }

        public string DocKind { get; set; }

        public string ImagePath { get; set; }

        public List<EdmRecordWrapper> Children { get; } = new List<EdmRecordWrapper>();

        public List<TemplateItemRevision> ChildTemplates { get; } = new List<TemplateItemRevision>();
    }
}
