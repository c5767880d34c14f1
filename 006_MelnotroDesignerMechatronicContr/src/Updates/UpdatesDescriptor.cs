namespace Melnotro.Designer.Mechatronic.Contracts.Updates
{
    /// <summary>
    /// The newest version the updates service offers (read from its JSON answer).
    /// </summary>
    public class UpdatesDescriptor
    {
        public string Version { get; set; }
    }
}
