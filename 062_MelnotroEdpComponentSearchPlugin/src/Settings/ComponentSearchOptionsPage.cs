/*
 * Builds a preferences page with one check box that controls whether PCB libraries and models are
 * shown; the form gets the options manager from the view container. On load, the stored setting
 * fills the box, and any change marks the page modified. On apply, the stored settings are
 * reloaded, only that flag is changed, and they are saved back, so the other fields keep their
 * stored values. When nothing is stored, the defaults are used in both places.
 */
using DXP;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.View;

namespace Melnotro.Edp.ComponentSearch.Plugin.Settings;

/// <summary>
/// The search's preferences page: whether PCB libraries and models are listed, kept by the
/// search's options manager.
/// </summary>
public class ComponentSearchOptionsPage : OptionsPage
{
    public ComponentSearchOptionsPage(ViewContainer viewContainer)
        : base(new ComponentSearchOptionsForm(viewContainer.Resolve<IComponentSearchOptionsManager>()))
    {
    }

    private sealed class ComponentSearchOptionsForm : OptionsForm
    {
        private readonly IComponentSearchOptionsManager optionsManager;
        private readonly System.Windows.Forms.CheckBox showPcbLibs = new() { Text = "Show PCB libraries and models", AutoSize = true };

        public ComponentSearchOptionsForm(IComponentSearchOptionsManager optionsManager)
        {
            this.optionsManager = optionsManager;
            Controls.Add(showPcbLibs);
            showPcbLibs.CheckedChanged += (s, e) => SetModified(true);
        }

        public override void GetStateControls()
        {
            showPcbLibs.Checked = (optionsManager.LoadLibrariesSettings() ?? LibrariesSettings.Default).ShowPcbLibsAndModels;
            // The modified flag is cleared after loading, because setting Checked fires
            // CheckedChanged, which would otherwise mark an unchanged page as modified.
            ClearModified();
        }

        public override void SetStateControls()
        {
            var settings = optionsManager.LoadLibrariesSettings() ?? LibrariesSettings.Default;
            settings.ShowPcbLibsAndModels = showPcbLibs.Checked;
            optionsManager.SaveLibrariesSettings(settings);
        }

        public override void SetDefaultState() => showPcbLibs.Checked = LibrariesSettings.Default.ShowPcbLibsAndModels;
    }
}
