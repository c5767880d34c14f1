/*
 * Runs the SVN options page: the WPF control creates a view model, hands it the view and binds to
 * it, and the view model keeps one checked entry in a fixed list of SVN versions. Loading copies
 * the stored preference into the list, applying writes the checked version back to SVNPreferences
 * and saves it, and the modified check compares the two.
 */
using Melnotro.Vcs.SVN.Unicode.Common.UI;
 
 
using System;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace Melnotro.Vcs.SVN.Unicode.UI.Wpf;

public partial class SVNOptionsForm : System.Windows.Controls.UserControl
{
        private WpfOptionsForm optionsForm;
        public SVNOptionsForm()
        {
            InitializeComponent();

            optionsForm = new SvnOptionsViewModel();
            optionsForm.SetView(this);
            DataContext = optionsForm;
        }

        public DXP.OptionsForm GetOptionsForm()
        {
            return optionsForm;
        }
}
 
public class SvnOptionsViewModel : WpfOptionsForm
{
    public string Information { get; }
    public SvnVersionViewModel[] Versions { get; }

    public SvnOptionsViewModel()
    {
        // The text says the version is used for all actions when the defined-provider option is
        // on, and only for checkout when it is off.
        Information = SVNUtil.UseDefinedSVNProvider() ? Properties.Resources.ChooseSVNVersionForAllActions : Properties.Resources.ChooseSVNVersionForCheckoutAction;
        Versions = new[]
                   {
                       new SvnVersionViewModel() { Id = "1.9", Caption = "1.9 (Recommended)", IsChecked = true },
                       new SvnVersionViewModel() { Id = "1.8", Caption = "1.8" },
                       new SvnVersionViewModel() { Id = "1.7", Caption = "1.7" }
                   };
    }
 

    protected override IOptionsFormDataManager CreateDataManager()
    {
        return new SvnOptionsFormDataManager();
    }
        
    private void SelectVersion(string versionId)
    {
        foreach(var version in Versions)
        {
            // The match is ordinal and case-sensitive. An unknown id leaves every entry unchecked,
            // and GetVersion then reports 1.9.
            version.IsChecked = string.Equals(version.Id, versionId);
        }
    }

    private string GetVersion()
    {
        var selectedVersion = Versions.FirstOrDefault(version => version.IsChecked);
        return selectedVersion is null ? "1.9" : selectedVersion.Id;
    }

    public string CurrentVersion
    {
        get => GetVersion();
        set => SelectVersion(value);
    }

    public override bool GetModified()
    {
        // Unlike SelectVersion, this comparison ignores case. A null stored version counts as
        // modified.
        return !string.Equals(GetVersion() , SVNPreferences.GetInstance().SvnVersion, StringComparison.OrdinalIgnoreCase);
    }

    public override void GetStateControls()
    {
        // Copies the checked version into the preferences and saves them to the INI store with
        // SaveToIni.
        SVNPreferences.GetInstance().SvnVersion = GetVersion();
        SVNPreferences.GetInstance().SaveToIni();
    }

    public override void SetStateControls()
    {
        CurrentVersion = SVNPreferences.GetInstance().SvnVersion;
    }

    public override int GetNotificationCode()
    {
        return -1;
    }

    /// <summary>
    /// Reset checks the default version, which is 1.9.
    /// </summary>
    public override void SetDefaultState()
    {
        CurrentVersion = SVNConsts.SvnDefaultVersion;
    }
}
