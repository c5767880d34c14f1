/*
 * Holds the settings key, help key, name, default 1024×768 size and accept state that the search
 * dialog presenters use, and lets them raise an accept request.
 */
using Melnotro.Controls.Wpf.Documentation;
using Melnotro.Controls.Wpf.Dialogs;
using System;

namespace Melnotro.Edp.ComponentSearch.View.Dialogs;

public class SearchDialogModel : DialogModelBase
{
    public SearchDialogModel(string settingsKey, HelpKey helpKey, string name) : base(name)
    {
        SettingsKey = settingsKey;
        HelpKey = helpKey;
        // The lambda reads CanAccept on each call, so the selection handlers only need to set the
        // flag for accept to change.
        CanAcceptFunc = () => CanAccept;
    }

    public override string SettingsKey { get; }

    public override HelpKey HelpKey { get; }

    public override Func<bool> CanAcceptFunc { get; }

    public override double? DefaultWidth { get; } = 1024;

    public override double? DefaultHeight { get; } = 768;

    public override bool IsOkButtonDefault { get; }

    public bool CanAccept { get; set; }

    /// <summary>The dialog window's title; the dialog's name until a presenter sets one.</summary>
    public string Title
    {
        get => title ?? Name;
        set => title = value;
    }

    private string title;

    public void Accept() => OnDialogAcceptRequested();
}
