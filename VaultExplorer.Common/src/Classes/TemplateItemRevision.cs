namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// A template a design file of a revision was made from, as the explorer lists it under the
    /// file (its parent).
    /// </summary>
    public class TemplateItemRevision
    {
        public EdmRecordWrapper Parent { get; set; }

        public string Type { get; set; }

        public string Filename { get; set; }

        public string GUID { get; set; }

        public string VaultGUID { get; set; }

        public string ContentTypeGUID { get; set; }

        public string ImagePath { get; set; }
    }
}
