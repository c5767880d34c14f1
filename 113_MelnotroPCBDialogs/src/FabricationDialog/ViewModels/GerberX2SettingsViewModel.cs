/*
 * Builds the Gerber X2 settings page: the layer tree without a mirror column, plus a file comment
 * and a file subject picked from localized names. File subject values move between the repository
 * enum and the display list by position, so the order of fileSubjectNames is the mapping between
 * them. As on the X1 page, isInitializing stops RePopulateTreeViewData from refreshing names until
 * the constructor finishes.
 */
using Melnotro.Common.Dialogs;
using Melnotro.Common.Dialogs.FabricationDialog;
using Melnotro.Common.Dialogs.FabricationDialog.Infrastructure;
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.Common.Dialogs.FabricationDialog.ViewModels;
using Melnotro.PCB.Dialogs.FabricationDialog.Models;
using Melnotro.PCB.Dialogs.Properties;
using Messaging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// View Model for TreeViewControl composite control
    /// Extends the <see cref="BaseViewModel"/> and provides methods to populate the data structure
    /// as needed by TreeViewControl
    /// </summary>
    public class GerberX2SettingsViewModel : GerberSettingsViewModelBase<GerberSettingsBase>
    {
        #region Fields
        private string fileComment;
        private string fileSubject;
        private List<string> fileSubjectSource;

        /// <summary>
        /// List position is the TFileSubject value. The constructor indexes this list with the
        /// repository value, and the FileSubject setter turns a name back into a number with
        /// IndexOf, so reordering the entries changes which subject is stored.
        /// </summary>
        private string[] fileSubjectNames = new string[] { Resource.FabricationDialog_FileSubject_None,
            Resource.FabricationDialog_FileSubject_Autodetect,
            Resource.FabricationDialog_FileSubject_Single,
            Resource.FabricationDialog_FileSubject_CustomerPanel,
            Resource.FabricationDialog_FileSubject_ProductionPanel,
            Resource.FabricationDialog_FileSubject_Coupon,
            Resource.FabricationDialog_FileSubject_Other
        };

        private bool isInitializing;
        #endregion

        #region CTOR

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        /// <param name="repository"></param>
        public GerberX2SettingsViewModel(GerberX2Settings model, IGerberSettingsRepository repository, IGerberSettingsViewModelFactory factory)
            : base(model, repository, factory)
        {
            this.isInitializing = true;

            try
            {
                if(Repository == null)
                {
                    throw new ArgumentNullException("repository");
                }

                this.OutputFormat = repository.GetOutputFormat();
                UpdateRows();

                // X2 does not support mirror
                TreeViewColumnData = TreeListDataHelper.PopulateTreeViewControlColumns(this.Repository, false, UpdateRows);
                this.FileComment = Repository.GetFileComment();
                // For example, a stored subject of 2 selects the third name; a negative value or
                // one of 7 or more makes the list indexer throw ArgumentOutOfRangeException.
                int idxFileSubject = (int)Repository.GetFileSubject();
                // The source list must be set before FileSubject, because the FileSubject setter
                // looks the name up in it.
                this.FileSubjectSource = new List<string>(this.fileSubjectNames);
                // Going through the setter also writes the same subject straight back to the
                // repository.
                this.FileSubject = this.FileSubjectSource[idxFileSubject];
                this.Title = Resource.FabricationDialog_GerberTitleX2;

                // Do not show the Mirror Icon for GerberX2
                MirrorLayersButtonVisibility = Visibility.Hidden;

                var additionalColumnsCount = this.Repository.GetAdditionalColumns().Count();
                // Needs the rows that UpdateRows built above.
                TreeListDataHelper.EnableCategoriesByDefault(this.TreeViewData, additionalColumnsCount);
            }
            finally
            {
                this.isInitializing = false;
            }
        }

        private void UpdateRows()
        {
            // false keeps the mirror column out of the rows, matching the columns built in the
            // constructor.
            TreeViewData = TreeListDataHelper.PopulateTreeViewControlCategoryData(false, Repository);
        }

        protected override void RePopulateTreeViewData()
        {
            if (this.isInitializing)
            {
                return;
            }

            TreeListDataHelper.UpdateNames(TreeViewData, Repository);
        }

        #endregion

        #region Bindable Props

        public string FileComment
        {
            get { return fileComment; }
            set
            {
                SetAndRun(ref fileComment, value, Repository.SetFileComment, nameof(FileComment));
            }
        }

        public string FileSubject
        {
            get { return fileSubject; }
            set
            {
                // Unlike the other settings, this does not use SetAndRun; the repository write
                // below runs after Set on every assignment.
                this.Set(ref fileSubject, value, nameof(FileSubject));

                // IndexOf returns the first matching position, or -1 for a name not in the list,
                // and that number is cast to TFileSubject as it stands. For example, choosing the
                // Autodetect entry at position 1 stores subject 1.
                int idx = this.FileSubjectSource.IndexOf(this.FileSubject);
                this.Repository.SetFileSubject((RT_GerberOutputs.TFileSubject)idx);
            }
        }

        public List<string> FileSubjectSource
        {
            get { return fileSubjectSource; }
            set
            {
                Set(ref fileSubjectSource, value, nameof(FileSubjectSource));
            }
        }

        /// <summary>
        /// Always null, and assignments are ignored, so bindings to Legacy on the X2 page never see
        /// a legacy model.
        /// </summary>
        public GerberSettingsViewModelBase<GerberX2Settings> Legacy
        {
            get => null;
            set
            {
            }
        }
        #endregion
    }

}
