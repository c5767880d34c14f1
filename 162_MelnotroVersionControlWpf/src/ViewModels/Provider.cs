using RT_ClientServerInterface;
using RT_VcsInterfaces;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels
{
    /// <summary>
    /// A row of the providers page: a loaded version-control provider, whether it is enabled and
    /// its own options page.
    /// </summary>
    public class Provider : NotifyPropertyChangedBase
    {
        private bool isEnabled;

        public Provider(IVcsProvider vcsProvider, ProviderMetadata metadata)
        {
            VcsProvider = vcsProvider;
            Metadata = metadata;
            OptionPage = vcsProvider.GetOptionPage();
        }

        public IVcsProvider VcsProvider { get; }

        public ProviderMetadata Metadata { get; }

        public TProviderType ProviderType => Metadata.ProviderType;

        public string Caption => Metadata.Caption;

        public IOptionsPage OptionPage { get; }

        public bool IsEnabled
        {
            get => isEnabled;
            set => Set(ref isEnabled, value);
        }
    }
}
