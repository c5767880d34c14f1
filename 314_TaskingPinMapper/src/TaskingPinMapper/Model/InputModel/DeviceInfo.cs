namespace TaskingPinMapper.Model.InputModel
{
    /// <summary>
    /// A class that stores device information
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// When SearchPattern is set, it replaces the id and its prefixes in the library search.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public string PackageReference { get; set; }
        public string SearchPattern { get; set; }
    }
}
