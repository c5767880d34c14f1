/*
 * Binds one Gerber version's settings page to the Gerber settings repository. Title, the layer
 * tree's columns and rows, the output format and the mirror button's visibility are kept in
 * fields, and Set raises their change notices. Units and report generation have no field: they
 * read and write the repository on each access. Changing the output format writes it through the
 * repository and then calls the subclass's RePopulateTreeViewData, so a subclass must be able to
 * rebuild its rows' file names whenever the format changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Melnotro.Common.Dialogs.FabricationDialog.Infrastructure;
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.Common.Dialogs.FabricationDialog.ViewModels;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// Base of a Gerber version's settings: the title, the layers' tree (its columns and rows), the
    /// output format, units and reports written to the repository as they change (a new output
    /// format renames the files), and the mirror button's visibility.
    /// </summary>
    public abstract class GerberSettingsViewModelBase<T> : BaseSettingsViewModel<T, IGerberSettingsRepository>
        where T : IConfigurableSection
    {
        private string title;
        private ObservableCollection<TreeViewControlColumn> treeViewColumnData;
        private ObservableItemsCollection<TreeViewControlRow> treeViewData;
        private RT_GerberOutputs.TOutputFormat outputFormat;
        private Visibility mirrorLayersButtonVisibility;

        protected GerberSettingsViewModelBase(T model, IGerberSettingsRepository repository, IGerberSettingsViewModelFactory factory)
            : base(model, repository, factory)
        {
        }

        public string Title
        {
            get => title;
            set => Set(ref title, value);
        }

        public ObservableCollection<TreeViewControlColumn> TreeViewColumnData
        {
            get => treeViewColumnData;
            set => Set(ref treeViewColumnData, value);
        }

        public ObservableItemsCollection<TreeViewControlRow> TreeViewData
        {
            get => treeViewData;
            set => Set(ref treeViewData, value);
        }

        public RT_GerberOutputs.TOutputFormat OutputFormat
        {
            get => outputFormat;
            set
            {
                // The rows are rebuilt only when SetAndRun returns true; when it returns false the
                // tree is left unchanged.
                if (SetAndRun(ref outputFormat, value, Repository.SetOutputFormat))
                    RePopulateTreeViewData();
            }
        }

        public RT_PCB.TUnit Units
        {
            // There is no backing field, so the value shown is whatever the repository holds when
            // the getter is read.
            get => Repository.GetUnits();
            set
            {
                Repository.SetUnits(value);
                // The notice is raised on every set, even when the value is unchanged, and the
                // rows are not rebuilt.
                RaisePropertyChanged();
            }
        }

        public bool GenerateReports
        {
            get => Repository.GetGenerateReports();
            set
            {
                // Like Units, this goes straight to the repository, and the notice is raised on
                // every set.
                Repository.SetGenerateReports(value);
                RaisePropertyChanged();
            }
        }

        public Visibility MirrorLayersButtonVisibility
        {
            get => mirrorLayersButtonVisibility;
            set => Set(ref mirrorLayersButtonVisibility, value);
        }

        /// <summary>Brings the rows' file names up to date with the settings.</summary>
        protected abstract void RePopulateTreeViewData();
    }
}
