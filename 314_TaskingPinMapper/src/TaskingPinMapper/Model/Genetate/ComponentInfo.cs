namespace TaskingPinMapper.Model.Genetate
{
    /// <summary>
    /// The library component the wizard generates the sheet for: its library reference, the library
    /// file it is placed from and that library's path as the search found it.
    /// </summary>
    public class ComponentInfo
    {
        public string LibReference { get; set; }

        public string LibPath { get; set; }

        public string LibraryRelationPath { get; set; }
    }
}
