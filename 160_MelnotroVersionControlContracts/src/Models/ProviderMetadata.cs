using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// What is known of a provider kind before it is loaded: its id, caption, whether it is on by
    /// default, its library's file name and folder, and the option that stores whether it is on.
    /// </summary>
    public class ProviderMetadata
    {
        public ProviderMetadata(TProviderType providerType, string id, string caption, bool defaultEnabled, string defaultFileName, string folder, string storeOption)
        {
            ProviderType = providerType;
            Id = id;
            Caption = caption;
            DefaultEnabled = defaultEnabled;
            DefaultFileName = defaultFileName;
            Folder = folder;
            StoreOption = storeOption;
        }

        public TProviderType ProviderType { get; }
        public string Id { get; }
        public string Caption { get; }
        public bool DefaultEnabled { get; }
        public string DefaultFileName { get; }
        public string Folder { get; }
        public string StoreOption { get; }
    }
}
