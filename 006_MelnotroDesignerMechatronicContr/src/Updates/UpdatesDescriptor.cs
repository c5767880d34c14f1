namespace Melnotro.Designer.Mechatronic.Contracts.Updates
{
    /// <summary>
    /// The newest version the updates service offers and where its installer is downloaded from
    /// (read from its JSON answer).
    /// </summary>
    public class UpdatesDescriptor
    {
        public string Version { get; set; }

        public string Installer { get; set; }
    }
}
