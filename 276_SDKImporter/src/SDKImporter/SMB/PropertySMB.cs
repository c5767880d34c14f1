
namespace SDKImporter.SMB
{
    /// <summary>
    /// Represents part property
    /// </summary>
    internal class PropertySMB : SMBBase
    {
        /// <summary>
        /// Creates PropertySMB
        /// </summary>
        /// <param name="node">Property branch</param>
        public PropertySMB(SMBNode node) : base(node)
        {
            // The name is row 2 and the value row 4, each rebuilt by joining the split tokens with
            // no separator, so spaces inside are lost; missing rows leave null.
            if (DataCount > 2)
            {
                Name = string.Join("", Data[2]);
            }
            if (DataCount > 4)
            {
                Value = string.Join("", Data[4]);
            }
        }

        /// <summary>
        /// Name of the property
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Value of the property
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// Box with visible state of the property
        /// </summary>
        public BoxSMB Box { get; set; }
    }
}
