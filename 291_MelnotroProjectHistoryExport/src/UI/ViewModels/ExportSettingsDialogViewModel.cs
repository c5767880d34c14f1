/*
 * Backs a modal dialog where the user picks a revision range, then either exports now or only
 * saves the range. Both revision lists are views over one shared collection of RevisionModel
 * items, each sorted by kind then release date and filtered against the other list's selection, so
 * changing one selection refreshes the other list. The constructor wires the views and commands,
 * then reads the stored range and loads releases. The mode decides which command can run: Current
 * enables Export (save range, choose file, generate, open, close), Future enables OK (save range,
 * close). SetView must be called before the dialog can close itself.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

using Melnotro.Controls.Wpf;
using Melnotro.ProjectHistory.Export.ExportSettingsUI;
using Melnotro.ProjectHistory.Export.Properties;
using Melnotro.ProjectHistory.Export.UI.Models;

using DXPServerSDK.Contracts;

using EDP;

using WinForm = System.Windows.Forms;

namespace Melnotro.ProjectHistory.Export.UI.ViewModels
{
    public class ExportSettingsDialogViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Used for the save dialog's default extension, its filter text and the extension of a
        /// suggested file name.
        /// </summary>
        private const string FileExtPDF = "pdf";

        private readonly SettingsMode mode;

        private readonly IProjectHistorySettings settings;

        private readonly string projectID;

        private readonly IOutputGenerator outputGenerator;

        /// <summary>
        /// Both collection views read this one list, so they filter and sort the same RevisionModel
        /// instances.
        /// </summary>
        private readonly ObservableCollectionEx<RevisionModel> releases;

        /// <summary>
        /// Stays null until SetView is called; while it is null, CloseDialog does nothing.
        /// </summary>
        private Window view;

        private bool isAllTime;

        private bool isSpecificRevisions;
        private RevisionModel selectedRevisionFrom;
        private RevisionModel selectedRevisionTo;

        public ExportSettingsDialogViewModel(IProjectHistorySettings settings,
                                             string           managedProjectGUID,
                                             IOutputGenerator outputGenerator,
                                             SettingsMode     mode)
        {
            this.settings = settings;
            projectID = managedProjectGUID;
            this.outputGenerator = outputGenerator;
            this.mode = mode;

            releases = new ObservableCollectionEx<RevisionModel>();

            // The sort keys follow RevisionModel.CompareTo, which orders by Kind first and
            // compares release dates only between Strict items.
            RevisionsFromSource = new CollectionViewSource { Source = releases }.View;
            RevisionsFromSource.SortDescriptions.Add(new SortDescription("Kind", ListSortDirection.Ascending));
            RevisionsFromSource.SortDescriptions.Add(new SortDescription("ReleaseDate", ListSortDirection.Ascending));
            RevisionsFromSource.Filter = FilterFrom;

            // A second view over the same source, so the To list can apply its own filter without
            // affecting the From list.
            RevisionsToSource = new CollectionViewSource { Source = releases }.View;
            RevisionsToSource.SortDescriptions.Add(new SortDescription("Kind", ListSortDirection.Ascending));
            RevisionsToSource.SortDescriptions.Add(new SortDescription("ReleaseDate", ListSortDirection.Ascending));
            RevisionsToSource.Filter = FilterTo;

            ExportCommand = new SimpleCommand(DoExport, CanExport);
            OKCommand = new SimpleCommand(DoOK, CanOK);
            CloseCommand = new SimpleCommand(DoClose);

            Initialize();
        }

        private bool FilterTo(object item)
        {
            if (item is not RevisionModel revisionModel)
            {
                return false;
            }

            if (SelectedRevisionFrom == null)
            {
                return true;
            }

            // Once From is chosen, the To list keeps only items at or after it. When From is
            // Latest, Latest itself is excluded by using strict less-than. Because CompareTo
            // ignores dates for non-Strict kinds, two Latest items compare equal.
            return SelectedRevisionFrom.Kind == RevisionOptionKind.Latest ? selectedRevisionFrom.CompareTo(revisionModel) < 0 :
                                                                           selectedRevisionFrom.CompareTo(revisionModel) <= 0;
        }

        private bool FilterFrom(object item)
        {
            if (item is not RevisionModel revisionModel)
            {
                return false;
            }

            // Now (i.e. allow export of current release) is never relevant to be selectable as the start of a range
            if (revisionModel.Kind == RevisionOptionKind.Now)
            {
                return false;
            }

            if (SelectedRevisionTo == null)
            {
                return true;
            }

            // Mirrors FilterTo: the From list keeps only items at or before the chosen To, and
            // uses strict greater-than when To is Latest.
            return SelectedRevisionTo.Kind == RevisionOptionKind.Latest ? SelectedRevisionTo.CompareTo(revisionModel) > 0 :
                                                                          SelectedRevisionTo.CompareTo(revisionModel) >= 0;
        }


        public ICollectionView RevisionsFromSource { get; }
        public ICollectionView RevisionsToSource { get; }


        public void SetView(Window view) => this.view = view;

        private void ReadFromSettings()
        {
            // A stored value for either bound means specific revisions; only when both are null is
            // the range all time.
            IsSpecificRevisions = settings.PeriodFrom != null || settings.PeriodTo != null;
            IsAllTime = !IsSpecificRevisions;
        }

        private void Initialize()
        {
            // Settings must be read first, because LoadReleases matches the stored PeriodFrom and
            // PeriodTo against the loaded releases.
            ReadFromSettings();
            LoadReleases();
        }

        private void LoadReleases()
        {
            Models.Releases.ReloadReleases(releases, projectID, mode);
            // Matching uses Equals, so it works by kind and date rather than by reference. Equals
            // is false for null, so an unset PeriodTo falls back to the last loaded release.
            var latestRelease = releases.FirstOrDefault(release => release.Equals(settings.PeriodTo)) ?? releases.LastOrDefault();
            var from = releases.FirstOrDefault(release => release.Equals(settings.PeriodFrom));
            if (from == null)
            {
                // Applies only when no stored From matches. Current starts at the first release.
                // Future picks the last Latest-kind item when the To item is missing or not
                // Strict, and otherwise the first release.
                from = mode switch
                {
                    SettingsMode.Current => releases.FirstOrDefault(),
                    SettingsMode.Future  => latestRelease == null || latestRelease.Kind != RevisionOptionKind.Strict ? releases.LastOrDefault(release => release.Kind == RevisionOptionKind.Latest)
                                                                                                                     : releases.FirstOrDefault(),
                    _ => from
                };
            }

            // These calls move the current item of each view; the selection properties are not
            // assigned here.
            RevisionsFromSource.MoveCurrentTo(from);
            RevisionsToSource.MoveCurrentTo(latestRelease);
        }

        private void CloseDialog(bool dialogResult)
        {
            if (view == null)
            {
                return;
            }

            // The result is set before closing so the code that showed the dialog can read it.
            view.DialogResult = dialogResult;
            view.Close();
        }


        private void DoClose() => CloseDialog(dialogResult: false);


        private void WriteToSettings()
        {
            // Clearing both bounds stores all time, which ReadFromSettings reads back the same
            // way.
            if (IsAllTime)
            {
                settings.PeriodFrom = null;
                settings.PeriodTo = null;
            }
            else
            {
                settings.PeriodFrom = SelectedRevisionFrom;
                settings.PeriodTo = SelectedRevisionTo;
            }
        }

        /// <summary>
        /// Visibility uses the same predicate as the command's CanExecute, so a button is shown
        /// exactly when its command can run.
        /// </summary>
        public bool OKVisible => CanOK();

        private bool CanOK() => mode == SettingsMode.Future;

        private void DoOK()
        {
            WriteToSettings();
            CloseDialog(dialogResult: true);
        }

        private bool SelectTargetFilename()
        {
            // The name is chosen in order: an explicit target name, then the first predicted
            // output name, then the generator's name with a pdf extension.
            var targetFileName = outputGenerator.GetExplicitTargetFileName();

            if (string.IsNullOrEmpty(targetFileName))
            {
                var projHistoryItemNames = new DXP.ADStrings();
                outputGenerator.PredictOutputFileNames(projHistoryItemNames);
                if (projHistoryItemNames.GetCount() > 0)
                {
                    targetFileName = projHistoryItemNames.GetItem(0);
                }

                if (string.IsNullOrEmpty(targetFileName))
                {
                    // Nothing was available, make a suggestion based upon the ProjHistory file name
                    targetFileName = Path.ChangeExtension(outputGenerator.GetName(), FileExtPDF);
                }
            }

            var saveFileDialog = new WinForm.SaveFileDialog
            {
                Title = Resources.SelectTargetFilename_Title,
                Filter = string.Format(Resources.SelectTargetFilename_Filter, FileExtPDF, FileExtPDF),
                DefaultExt = FileExtPDF,
                InitialDirectory = Path.GetDirectoryName(targetFileName),
                RestoreDirectory = false,
                FileName = Path.GetFileName(targetFileName)
            };

            // Only an OK result stores the chosen file, as a full path. On cancel this returns
            // false and Export stops before generating.
            var running = saveFileDialog.ShowDialog() == WinForm.DialogResult.OK;
            if (running)
            {
                outputGenerator.SetExplicitTargetFileName(Path.GetFullPath(saveFileDialog.FileName));
            }

            return running;
        }

        private void Export()
        {
            if (!SelectTargetFilename())
            {
                return;
            }

            // The output file is opened only when the generator reports success.
            var running = outputGenerator.RunGenerator();
            if (running)
            {
                Melnotro.Dxp.Classes.Utils.ProcessHelper.SafeStartProcess(outputGenerator.GetExplicitTargetFileName());
            }
        }


        public bool ExportVisible => CanExport();

        private bool CanExport() => mode == SettingsMode.Current;

        private void DoExport()
        {
            // With no generator, nothing is written to settings and the dialog stays open.
            if (outputGenerator == null)
            {
                return;
            }

            WriteToSettings();

            // Export does not return its outcome, so the dialog closes with true even after a
            // cancelled file choice or a failed generation.
            Export();

            CloseDialog(dialogResult: true);
        }


        public ICommand ExportCommand { get; }
        public ICommand OKCommand { get; }
        public ICommand CloseCommand { get; }

        public bool IsAllTime
        {
            get => isAllTime;
            set => Set(ref isAllTime, value);
        }

        public bool IsSpecificRevisions
        {
            get => isSpecificRevisions;
            set => Set(ref isSpecificRevisions, value);
        }

        public RevisionModel SelectedRevisionFrom
        {
            get => selectedRevisionFrom;
            set
            {
                Set(ref selectedRevisionFrom, value);
                // Re-filters the To list against the new From, keeping the two lists consistent
                // with each other.
                RevisionsToSource.Refresh();
            }
        }

        public RevisionModel SelectedRevisionTo
        {
            get => selectedRevisionTo;
            set
            {
                Set(ref selectedRevisionTo, value);
                // Re-filters the From list against the new To, as FilterFrom depends on
                // SelectedRevisionTo.
                RevisionsFromSource.Refresh();
            }
        }
    }
}
