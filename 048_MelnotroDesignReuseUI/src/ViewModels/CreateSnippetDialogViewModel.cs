/*
 * View model for a dialog that creates a snippet: the user edits a name and description, picks a
 * reuse-items provider and a target folder, then runs the create command. Providers are copied
 * from the injected manager and resynced whenever the manager reports its list changed. Choosing a
 * provider loads that provider's default folder. Each change of name, folder or provider reruns
 * ValidateSnippetName, which fills the per-property error dictionary exposed through
 * INotifyDataErrorInfo and re-evaluates CreateSnippetCommand, which is enabled only while no error
 * is recorded.
 */
using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.DataProvider.DataProviders;
using Melnotro.DesignReuse.UI.Interfaces;
using Melnotro.DesignReuse.UI.Old.Properties;
using Autofac;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Melnotro.DesignReuse.UI.ViewModels
{
  public class CreateSnippetDialogViewModel : NotifyPropertyChangedBase, INotifyDataErrorInfo
  {
    #region Constants And Fields

    private readonly IReuseItemsProvidersManager providersManager;
    /// <summary>
    /// Keyed by property name; each entry holds one message, and any entry at all makes HasErrors
    /// true and disables snippet creation.
    /// </summary>
    private readonly Dictionary<string, string[]> validationErrors;

    /// <summary>
    /// Paired with targetFolderPath and passed with it to CreateSnippet; it is filled from the
    /// provider's default folder or from ChooseFolder, and no change notification is raised for it.
    /// </summary>
    private string targetFolderGuid;
    private string snippetName;
    private string snippetDescription;
    private string targetFolderPath;
    private IReuseItemsProvider selectedProvider;

    #endregion

    #region Ctors
    public CreateSnippetDialogViewModel(IReuseItemsProvidersManager providersManager)
    {
      this.providersManager = providersManager;
      this.providersManager.AvailableDataProvidersListUpdated +=
          ProvidersManager_AvailableDataProvidersListUpdated;
      this.validationErrors = new Dictionary<string, string[]>();

      this.AvailableProviders = new ObservableCollectionEx<IReuseItemsProvider>();

      this.CreateSnippetCommand = new RelayCommand<IClosable>(
          DoCreateSnippet,
          closable => !HasErrors);

      this.SelectFolderCommand = new SimpleCommand(DoSelectSnippetFolder);

      CloseCommand = new RelayCommand<IClosable>(DoCloseDialog);

      // Must come after the commands are built, because selecting a provider here runs validation,
      // which calls CreateSnippetCommand.RaiseCanExecuteChanged.
      FetchAvailableReuseItemsProviders();

      // Flesh out other information
      this.DocumentType = Utils.GetFocusedDocumentTypeString();
      // Assigned after a provider is selected, so the name is validated against that provider's
      // folder; on a local provider, a file in that folder matching "New <type> Snippet 1.*" is
      // reported as an existing snippet.
      this.SnippetName = "New " + this.DocumentType + " Snippet 1";
    }

    #endregion

    #region Properties

    public ObservableCollectionEx<IReuseItemsProvider> AvailableProviders
    {
      get;
      private set;
    }

    public System.Windows.Input.ICommand CloseCommand
    {
      get;
      private set;
    }

    public RelayCommand<IClosable> CreateSnippetCommand
    {
      get;
      private set;
    }

    public System.Windows.Input.ICommand SelectFolderCommand
    {
      get;
      private set;
    }

    #endregion

    #region Event Handlers

    private void DoCloseDialog(IClosable window)
    {
      if (window != null)
      {
        window.Close();
      }
    }

    /// <summary>
    /// With no provider selected this returns and leaves the dialog open; otherwise the dialog
    /// closes whether or not creation succeeded, and a failure shows an error message first.
    /// </summary>
    private void DoCreateSnippet(IClosable window)
    {
      if (SelectedProvider == null)
      {
        return;
      }

      if (!SelectedProvider.CreateSnippet(SnippetName, SnippetDescription, this.targetFolderGuid, this.TargetFolderPath))
      {
        MessageBox.ShowError("Something went wrong,\nPlease try again", "Error");
      }
      DoCloseDialog(window);
    }

    private void DoSelectSnippetFolder()
    {
      var targetPath = string.Empty;
      // The guid field is passed by ref, so the provider can change it even when the returned path
      // is empty and the displayed path is left as it was.
      if (SelectedProvider != null && SelectedProvider.ChooseFolder(ref this.targetFolderGuid, ref targetPath))
      {
        if (!string.IsNullOrEmpty(targetPath))
        {
          this.TargetFolderPath = targetPath;
          ValidateSnippetName();
        }
      }
    }

    #endregion

    #region Public Properties

    public bool HasErrors
    {
      get
      {
        return this.validationErrors.Any();
      }
    }

    /// <summary>
    /// Computed, so FetchAvailableReuseItemsProviders raises its change notification by hand after
    /// resyncing the list.
    /// </summary>
    public bool ShowSaveToOptions
    {
      get
      {
        return this.AvailableProviders.Count > 1;
      }
    }




    public string DocumentType
    {
      get;
      private set;
    }

    public string SnippetName
    {
      get
      {
        return this.snippetName;
      }
      set
      {
        this.Set(ref this.snippetName, value, "SnippetName");
        ValidateSnippetName();
      }
    }

    public string SnippetDescription
    {
      get
      {
        return this.snippetDescription;
      }
      set
      {
        this.Set(ref this.snippetDescription, value, "SnippetDescription");
      }
    }

    public string TargetFolderPath
    {
      get
      {
        return this.targetFolderPath;
      }
      set
      {
        this.Set(ref this.targetFolderPath, value, "TargetFolderPath");
        ValidateSnippetName();
      }
    }

    public IReuseItemsProvider SelectedProvider
    {
      get
      {
        return this.selectedProvider;
      }
      set
      {
        // Must be read before Set overwrites the field, otherwise a real change could not be
        // detected.
        var hasChanged = !Equals(this.selectedProvider, value);
        this.Set(ref this.selectedProvider, value, "SelectedProvider");

        // The default folder is loaded when there is no folder yet or the provider changed;
        // reassigning the same provider keeps a folder the user already chose.
        if (this.selectedProvider != null && (string.IsNullOrEmpty(TargetFolderPath) || hasChanged))
        {
          var snippetContentTypeGuid = Utils.GetFocusedDocumentSnippetContentTypeGuid();
          String parentFolderGuid;
          String parentPath;

          this.selectedProvider.GetDefaultFolder(snippetContentTypeGuid, out parentFolderGuid, out parentPath);
          // The path goes through the property, so it notifies and validates, while the guid is
          // written to the field directly.
          this.TargetFolderPath = parentPath;
          this.targetFolderGuid = parentFolderGuid;
        }

        ValidateSnippetName();
      }
    }

    #endregion

    private void FetchAvailableReuseItemsProviders()
    {
      // ToList takes a snapshot, so removing items does not alter the sequence still being
      // enumerated.
      var list = this.AvailableProviders.Where(p => !providersManager.AvailableDataProviders.Contains(p)).ToList();

      foreach (var item in list)
      {
        this.AvailableProviders.Remove(item);
      }

      // Evaluated lazily, so Contains sees items added earlier in the loop, and a provider listed
      // twice by the manager is added only once.
      var addList = providersManager.AvailableDataProviders.Where(ap => !this.AvailableProviders.Contains(ap));

      foreach (var item in addList)
      {
        this.AvailableProviders.Add(item);
      }

      // Keeps the current selection if it is still available; otherwise it prefers the first
      // ServerReuseItemsDataProvider, then the first provider, and becomes null if the list is
      // empty.
      if (this.SelectedProvider == null || !this.AvailableProviders.Contains(this.SelectedProvider))
      {
        this.SelectedProvider = this.AvailableProviders.FirstOrDefault(p => p is ServerReuseItemsDataProvider) ?? this.AvailableProviders.FirstOrDefault();
      }

      RaisePropertyChanged("ShowSaveToOptions");
    }

    private void ProvidersManager_AvailableDataProvidersListUpdated(object sender, AvailableDataProvidersChangedEventArgs e)
    {
      this.FetchAvailableReuseItemsProviders();
    }

    /// <summary>
    /// For a local provider only the first failing rule is recorded: an invalid character in the
    /// name flags the name, a missing folder clears the name error and flags the folder, and an
    /// existing matching file clears the folder error and flags the name. Server connection types
    /// clear all errors, other connection types leave them unchanged, and with no provider selected
    /// nothing runs, not even the CanExecute refresh.
    /// </summary>
    private void ValidateSnippetName()
    {
      if (this.SelectedProvider == null)
      {
        return;
      }

      switch (this.SelectedProvider.ConnectionType)
      {
        case Enums.ConnectionType.Local:
          {
            // A null name gives a null int?, and null >= 0 is false, so the check moves on to the
            // folder.
            if (this.SnippetName?.IndexOfAny(InvalidFilenameChars) >= 0)
            {
              this.AddValidationError(nameof(this.SnippetName), Strings.SnippetInvalidName);
            }
            else if (!Directory.Exists(this.TargetFolderPath))
            {
              this.ClearValidationErrors(nameof(this.SnippetName));
              this.AddValidationError(nameof(this.TargetFolderPath), Strings.TargetFolderError);
            }
            else if (Directory.GetFiles(this.TargetFolderPath, $"{this.SnippetName}.*").Any())
            {
              this.ClearValidationErrors(nameof(this.TargetFolderPath));
              this.AddValidationError(nameof(this.SnippetName), Strings.SnippetExists);
            }
            else
            {
              this.ClearAllValidationErrors();
            }
            break;
          }

        case Enums.ConnectionType.Local_Server:
        case Enums.ConnectionType.Server:
          this.ClearAllValidationErrors();
          break;
      }

      this.CreateSnippetCommand.RaiseCanExecuteChanged();
    }

    private void ClearAllValidationErrors()
    {
      this.ClearValidationErrors(nameof(this.SnippetName));
      this.ClearValidationErrors(nameof(this.TargetFolderPath));
    }

    /// <summary>
    /// Filled on first access from Path.GetInvalidFileNameChars and shared by every instance.
    /// </summary>
    private static char[] _invalidFilenameChars;
    public static char[] InvalidFilenameChars
    {
      get
      {
        if (_invalidFilenameChars == null)
        {
          _invalidFilenameChars = Path.GetInvalidFileNameChars();
        }
        return _invalidFilenameChars;
      }

      private set
      {
        _invalidFilenameChars = value;
      }
    }

    #region INotifyDataErrorInfo

    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    /// <summary>
    /// A null property name, meaning errors for the whole object, always yields an empty sequence
    /// because only per-property errors are kept.
    /// </summary>
    public IEnumerable GetErrors(string propertyName)
    {
      string[] errors;
      if (propertyName != null && this.validationErrors.TryGetValue(propertyName, out errors))
      {
        return errors;
      }
      return Enumerable.Empty<string>();
    }

    private void ClearValidationErrors(string propertyName)
    {
      string[] errors;
      if (this.validationErrors.TryGetValue(propertyName, out errors))
      {
        this.validationErrors.Remove(propertyName);
        this.RaiseErrorsChanged(propertyName);
      }
    }

    private void AddValidationError(string propertyName, string error)
    {
      // Replaces any earlier message, so a property never holds more than one error.
      this.validationErrors[propertyName] = new[] { error };
      this.RaiseErrorsChanged(propertyName);
    }

    private void RaiseErrorsChanged(string propertyName)
    {
      if (this.ErrorsChanged != null)
      {
        this.ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
      }
    }

    #endregion
  }
}
