/*
 * Exposes the board dialogs to COM callers through one instance class, since COM cannot reach
 * static methods. Each public method has the same flow: it wraps the caller's settings or board in
 * a repository, builds a view model over it, and opens a modal WPF view. It then returns whether
 * the view closed with a true result. Several dialogs keep their window settings under a registry
 * path built from the client's special key. The reuse-topology dialog first runs a cancellable
 * analysis behind a loading dialog, and the fonts dialog copies the COM string lists to and from
 * .NET lists.
 */
using RT_Outputs;
using RT_GerberOutputs;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Views;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Factories;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Repositories;
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.Common.Dialogs.FabricationDialog.Factories;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.PCB.Dialogs.FabricationDialog.Factories;
using Melnotro.PCB.Dialogs.FabricationDialog.ViewModels;
using Melnotro.PCB.Dialogs.FabricationDialog.Views;
using Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.Repositories;
using Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.ViewModels;
using Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.Views;
using Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.Repositories;
using Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.ViewModels;
using Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.Views;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.Repositories;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.Views;
using Melnotro.PCB.Dialogs.Properties;
using Melnotro.PCB.Dialogs.SilkScreenDialogs.Repositories;
using Melnotro.PCB.Dialogs.SilkScreenDialogs.ViewModels;
using Melnotro.PCB.Dialogs.SilkscreenDialogs.Views;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels;
using Melnotro.PCB.Dialogs.FontsSubstitutionDialog.Views;
using Melnotro.PCB.Dialogs.CommonInterfaces;
using DXP;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.PCB.Dialogs
{
  /// <summary>
  /// you can't call static methods from COM. So you need this class as Facade. 
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  public class Entry : IPCB_DialogsManagerEntry
  {
    /// <summary>
    /// Format for per-dialog settings paths: {0} is the key reported by the client and {1} is the
    /// dialog name. For "PrintPreview" the result is
    /// HKEY_CURRENT_USER\&lt;key&gt;\Preferences\AdvPcb\PrintPreview.
    /// </summary>
    private static string regDialogSettingKeyFormat = @"HKEY_CURRENT_USER\{0}\Preferences\AdvPcb\{1}";

    #region Print Preview Dialog

    /// <summary>
    /// Shares ShowPrintPreviewDialogImpl with ShowPrintOutPropertiesDialog. The two differ only in
    /// the false/true flag passed to the repository.
    /// </summary>
    public bool ShowPrintPreviewDialog(IPrintSettings settings)
    {
      var repository = new PrintPreviewPCBDialogRepository(settings, false);
      return ShowPrintPreviewDialogImpl(repository);
    }

    public bool ShowPrintOutPropertiesDialog(IPrintSettings settings)
    {
      var repository = new PrintPreviewPCBDialogRepository(settings, true);
      return ShowPrintPreviewDialogImpl(repository);
    }

    /// <summary>
    /// Builds the view model with the PCB preview factory and opens a 1040 by 720 view that stores
    /// its settings under the "PrintPreview" subkey. It also merges in the print preview resource
    /// dictionary.
    /// </summary>
    private static bool ShowPrintPreviewDialogImpl(PrintPreviewPCBDialogRepository repository)
    {
      var viewModel = new PrintPreviewDialogViewModel(repository, new PCBPrintPreviewViewModelFactory());

      string subkey = ComposeDialogRegistryPathForKey(regDialogSettingKeyFormat, "PrintPreview");
      var view = new PrintPreviewDialogView(viewModel, subkey, 1040, 720)
      {
        Resources = {
            MergedDictionaries = { new SharedResourceDictionary() { Source = new Uri("pack://application:,,,/Melnotro.PCB.Dialogs;component/PrintPreviewDialog/Resources/Resources.xaml")} }
        }
      };

      // A null dialog result, as when the window closes without DialogResult being set, becomes
      // false.
      bool result = view.ShowDialog().GetValueOrDefault();
      // Runs only after the modal dialog has returned. It releases the view model's messenger
      // subscription and detaches the view's bindings from the view model.
      viewModel?.UnsubscribeMessenger();
      view.DataContext = null;

      return result;
    }

    /// <summary>
    /// Returns an empty string when the client reports no special key, and the views then receive
    /// that as their subkey. Otherwise it fills the pattern with the key and the dialog name.
    /// </summary>
    private static string ComposeDialogRegistryPathForKey(string pattern, string key)
    {
      var sk = GlobalVars.Client.GetClientAPI().SpecialKey_SoftwareMelnotroAppDXP();
      if (string.IsNullOrEmpty(sk))
        return string.Empty;
      return string.Format(pattern, sk, key);
    }

    #endregion

    #region Gerber dialog
    /// <summary>
    /// I1 marshals the returned bool to the COM caller as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public bool ShowGerberPropertiesDialog([MarshalAs(UnmanagedType.Interface)] IGerberSettingsInfoBase argSettings)
    {
      FabricationDialogViewModelFactory factory = new FabricationDialogViewModelFactory();
      // The argument arrives as the base interface and is cast to IGerberSettingsInfo, so it must
      // implement that interface.
      GerberSettingsRepository repo = new GerberSettingsRepository((IGerberSettingsInfo)argSettings);

      GerberDialogSettingsViewModel viewModel = new GerberDialogSettingsViewModel(repo.DialogSettings, repo, factory);
      // The Gerber version is appended to the subkey, giving "GerberDialog" plus the version. Each
      // version therefore keeps its own saved dialog settings.
      string subkey = ComposeDialogRegistryPathForKey(regDialogSettingKeyFormat, $"GerberDialog{repo.GetGerberVersion()}");
      FabricationDialogView view = new FabricationDialogView(viewModel, subkey, 1040, 720);
      return view.ShowDialog().GetValueOrDefault();
    }
    #endregion

    #region Board Stack Report Properties dialog
    /// <summary>
    /// Follows the same repository, view model and modal view chain, with no saved window settings.
    /// A null result counts as false.
    /// </summary>
    public bool ShowBoardStackReportPropertiesDialog(IBoardStackReportSettings argSettings)
    {
      var repository = new BoardStackReportPropertiesRepository(argSettings);
      var viewModel = new BoardStackReportPropertiesDialogViewModel(repository);
      var view = new BoardStackReportPropertiesDialogView(viewModel);

      return view.ShowDialog().GetValueOrDefault();
    }
    #endregion

    #region Health Check Issues Dialog
    /// <summary>
    /// Wraps both the board and the caller's settings in one repository before showing the dialog.
    /// </summary>
    public bool ShowHealthCheckIssuesDialog([MarshalAs(UnmanagedType.Interface)] IPCB_Board board, [MarshalAs(UnmanagedType.Interface)] IHealthCheckIssuesSettings settings)
    {
      var repository = new HealthCheckIssuesRepository(board, settings);
      var viewModel = new HealthCheckIssuesViewModel(repository);
      var view = new HealthCheckIssuesDialogView(viewModel);

      return view.ShowDialog().GetValueOrDefault();
    }
    #endregion

    #region Silkscreen dialog
    public bool ShowSilkScreenDialog([MarshalAs(UnmanagedType.Interface)] IPCB_Board board, [MarshalAs(UnmanagedType.Interface)] IPCB_SilkscreenClipperSettings settings)
    {
      var repository = new SilkScreenDialogRepository(board, settings);
      var viewModel = new SilkScreenDialogViewModel(repository);
      var view = new SilkScreenDialogView(viewModel);

      return view.ShowDialog().GetValueOrDefault();
    }
    #endregion

    #region Reuse Topology Dialog
    /// <summary>
    /// The error view is created first because its view model takes the view as an argument.
    /// Callers pass empty strings and a null action when there is no hyperlink. The method returns
    /// true whatever the dialog result.
    /// </summary>
    private bool ShowReuseTopologyErrorDialog(string title, string categoryText, string topText, string bottomText, string hyperlinkText, Action hyperlinkAction)
    {
      var view = new ReuseTopologyErrorDialog();
      var viewModel = new ReuseTopologyErrorDialogViewModel(view, title, categoryText, topText, bottomText, hyperlinkText, hyperlinkAction);

      view.DataContext = viewModel;

      view.ShowDialog();

      return true;
    }

    /// <summary>
    /// Analyses the board selection behind a cancellable loading dialog. It returns false on a
    /// known analysis error or on cancellation, and otherwise opens the main dialog. The repository
    /// is disposed on every exit path.
    /// </summary>
    public bool ShowReuseTopologyDialog([MarshalAs(UnmanagedType.Interface)] IPCB_Board board)
    {
      string subkey = ComposeDialogRegistryPathForKey(regDialogSettingKeyFormat, "ReuseTopology");

      using (var repository = new ReuseTopologyRepository(board))
      {
        var viewModel = new ProcessViewModel(Resource.ReuseTopologyDialog_Loading,
                                       Resource.ReuseTopologyDialog_Wait,
                                       GlobalVars.Client.GetRealMainWindowHandle(),
                                       276,
                                       103);

        // The token is taken from the progress view model before the loading dialog appears, so a
        // cancel made there can be seen after the analysis.
        CancellationToken ct = viewModel.CancellationToken;

        DialogServiceWithCancellation.ShowLoadingProgressDialog(viewModel);

        // Any other AnalyzeSelectionException error type leaves the switch without returning, and
        // the method goes on to the cancellation check.
        try
        {
          repository.AnalyzeSelection(ct);
        }
        catch (AnalyzeSelectionException e)
        {
          switch (e.ErrorType)
          {
            case AnalyzeSelectionErrorType.NoComponentsInSelection:
              ShowReuseTopologyErrorDialog(Resource.ReuseTopologyDialog_NoSelectedComponentsCaption,
                            Resource.ReuseTopologyDialog_NoSelectedComponentsCategory,
                            Resource.ReuseTopologyDialog_NoSelectedComponentsDescription, "", "", null);
              return false;

            case AnalyzeSelectionErrorType.NoLocalNetsFound:
              MessageBox.ShowInfo(Resource.ReuseTopologyDialog_NoLocalNetsFoundDescription, Resource.ReuseTopologyDialog_NoLocalNetsFound);
              return false;

            // The hyperlink shows the unmatched pad text, and clicking it highlights that pad
            // through the caught exception.
            case AnalyzeSelectionErrorType.NoMatchedComponentPin:
              ShowReuseTopologyErrorDialog(Resource.ReuseTopologyDialog_MissingPinCaption,
                              Resource.ReuseTopologyDialog_MissingPinCategory,
                              Resource.ReuseTopologyDialog_MissingPinTopText,
                              Resource.ReuseTopologyDialog_MissingPinBottomText,
                              e.GetNoMatchedPadString(),
                              () =>
                              {
                                e.HighlightPad();
                              });
              return false;
            case AnalyzeSelectionErrorType.NoMatchedComponent:
            case AnalyzeSelectionErrorType.NoMatchedFragmentsFound:
              ShowReuseTopologyErrorDialog(Resource.ReuseTopologyDialog_NoTargetBlockCaption,
                               Resource.ReuseTopologyDialog_NoTargetBlocksDetectedCategory,
                               Resource.ReuseTopologyDialog_NoTargetBlocksDetectedDescription, "", "", null);
              return false;

          }
        }
        finally
        {
          // The finally block hides the loading dialog on every path, including the error returns
          // inside the catch.
          DialogServiceWithCancellation.HideLoadingProgressDialog();
        }

        // The analysis may return normally after a cancel, so this check keeps the main dialog
        // from opening.
        if (ct.IsCancellationRequested)
        {
          return false;
        }

        // Both the dialog view model and the repository are disposed after the modal view closes.
        // Only an explicit true result yields true.
        using (var dialogViewModel = new ReuseTopologyDialogViewModel(repository))
        {
          var view = new ReuseTopologyDialogView(dialogViewModel, subkey, 1040, 720);
          return view?.ShowDialog().GetValueOrDefault() == true;
        }
      }
    }
    #endregion

    #region Fonts Substitution Dialog
    /// <summary>
    /// Returns false when any list is null or when the dialog returns no replacements. A false
    /// return adds nothing to argFontsToReplace, while argApplyToAll is written by the dialog's out
    /// parameter in either case.
    /// </summary>
    public bool ShowFontsSubstitutionDialog([In, MarshalAs(UnmanagedType.Interface)]IPCB_WideStrings argUnavailableFonts,
                                            [In, MarshalAs(UnmanagedType.Interface)]IPCB_WideStrings argFontsToReplace,
                                            [In, MarshalAs(UnmanagedType.Interface)]IPCB_WideStrings argAllFonts,
                                            [MarshalAs(UnmanagedType.I1)] ref bool argApplyToAll)
    {
      if (argUnavailableFonts == null || argFontsToReplace == null || argAllFonts == null)
        return false;

      // Copies the COM lists into .NET lists for the dialog. The list of fonts to replace is only
      // written to, never read.
      List<string> unavailableFonts = new List<string>();
      int count = argUnavailableFonts.GetCount();
      for (int i = 0; i < count; i++)
      {
        unavailableFonts.Add(argUnavailableFonts.Get(i));
      }

      List<string> availableFonts = new List<string>();
      count = argAllFonts.GetCount();
      for (int i = 0; i < count; i++)
      {
        availableFonts.Add(argAllFonts.Get(i));
      }


      var replacements = FontsSubstitutionView.ShowDialog(unavailableFonts, availableFonts, out argApplyToAll);

      if (replacements != null)
      {
        // Adds one entry for each unavailable font, in the same order, so argFontsToReplace lines
        // up with argUnavailableFonts by index. For example, unavailable fonts [A, B] with
        // replacements {A: X} add X and then an empty string.
        count = argUnavailableFonts.GetCount();
        for (int i = 0; i < count; i++)
        {
          if (!replacements.TryGetValue(argUnavailableFonts.Get(i), out string replacement))
          {
            replacement = string.Empty;
          }
          argFontsToReplace.Add(replacement);
        }
        return true;
      }

      return false;
    }
    #endregion
  }
}
