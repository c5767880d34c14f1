/*
 * Opens the pin-mapping wizard, taking an optional PinCfg file path from the command parameters.
 * ShowDialog blocks until the window is closed.
 */
using DXP;
using System;
using TaskingPinMapper.Model;
using TaskingPinMapper.Source_Code;
using TaskingPinMapper.ViewModel;

public class Commands
{
    public void Command_ShowWizard(IServerDocumentView view, ref string parameters)
    {
        MainViewModel vm = new MainViewModel(FindFilePath(parameters));
        WizardWindow dlg = new WizardWindow() { DataContext = vm };
        dlg.ShowDialog();
    }

    /// <summary>
    /// Reads pipe-separated key=value pairs and returns the value of the first key equal to PinCfg,
    /// ignoring case and surrounding spaces. For example, "a=1|pincfg =C:\x.pincfg" gives
    /// "C:\x.pincfg". Pairs that contain more than one '=' are skipped, and an empty result starts
    /// the wizard without a file.
    /// </summary>
    private string FindFilePath(string parameters)
    {
        if(string.IsNullOrEmpty(parameters))
            return string.Empty;

        var pairs = parameters.Split('|');
        foreach (var i in pairs)
        {
            var ss = i.Split('=');
            if (ss.Length == 2 && "PinCfg".Equals(ss[0].Trim(), StringComparison.OrdinalIgnoreCase))
            {
                return ss[1];
            }
        }

        return string.Empty;
    }
}
