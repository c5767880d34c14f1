/*
 * Builds the Gerber X1 settings page: the layer tree with an optional mirror column, X1-only
 * output options written back through SetAndRun, and a legacy sub-model that is kept only when its
 * values differ from the defaults. The constructor runs with isInitializing set, so
 * RePopulateTreeViewData skips its name refresh until the page is fully built. A finally block
 * clears the flag even if construction throws. The column data receives UpdateRows as a callback,
 * and UpdateRows replaces TreeViewData with freshly built category rows.
 */
#region Imports
using Melnotro.Common.Dialogs;
using Melnotro.Common.Dialogs.FabricationDialog.Infrastructure;
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.Common.Dialogs.FabricationDialog.ViewModels;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.PCB.Dialogs.FabricationDialog.Models;
using Melnotro.PCB.Dialogs.Properties;
using Messaging;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
#endregion
namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// View Model for TreeViewControl composite control
    /// Extends the <see cref="BaseViewModel"/> and provides methods to populate the data structure
    /// as needed by TreeViewControl
    /// </summary>
    public class GerberX1SettingsViewModel : GerberSettingsViewModelBase<GerberSettingsBase>
    {
        #region Fields
        private bool g54OnApertureChange;
        private RT_GerberOutputs.TZeroesMode leadingTrailingZeroes;
        private GerberX1SettingsLegacyViewModel legacy;
        private bool usePolygonFormOctagonalParts;
        private bool useSoftwareArcs;
        /// <summary>
        /// True only while the constructor runs; RePopulateTreeViewData checks it so it does no
        /// work on a half-built page.
        /// </summary>
        private bool isInitializing;
        /// <summary>
        /// Set once in the constructor; it controls both the columns and rows that get built and
        /// the mirror button's visibility.
        /// </summary>
        private bool isShowMirrorColumn;
        #endregion

        #region CTOR

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        /// <param name="repository"></param>
        public GerberX1SettingsViewModel(GerberX1Settings model, IGerberSettingsRepository repository, IGerberSettingsViewModelFactory factory)
            : base(model, repository, factory)
        {
            this.isInitializing = true;

            try
            {
                if (Repository == null)
                {
                    throw new ArgumentNullException("repository");
                }

                // The legacy model must exist before ShouldDisplayLegacyTab is read, because that
                // getter returns false for a null Legacy. When every value equals its default, the
                // check gives false and the model is dropped again.
                Legacy = new GerberX1SettingsLegacyViewModel(model, this.Repository, this, factory);
                if (!this.ShouldDisplayLegacyTab)
                {
                    this.Legacy = null;
                }


                // Computed before the columns and rows are built, since both builders take it.
                this.isShowMirrorColumn = this.GetShowMirrorColumn();


                // UpdateRows is handed to the column data as the callback it uses to rebuild the
                // rows.
                TreeViewColumnData = TreeListDataHelper.PopulateTreeViewControlColumns(this.Repository, this.isShowMirrorColumn, UpdateRows);
                this.OutputFormat = repository.GetOutputFormat();
                UpdateRows();

                // Hide the Mirror icon button if the mirror column is hidden
                MirrorLayersButtonVisibility = (this.ShouldDisplayMirrorColumn) ? Visibility.Visible : Visibility.Hidden;

                // These go through the setters, so each loaded value is also passed to SetAndRun
                // together with its repository setter.
                this.G54OnApertureChange = Repository.GetG54OnApertureChange();
                this.LeadingTrailingZeroes = Repository.GetLeadingAndTrailingZeroesMode();
                this.UseSoftwareArcs = this.Repository.GetSoftwareArcs();
                this.UsePolygonFormOctagonalParts = this.Repository.GetUsePolygonFormOctagonalParts();

                this.Title = Resource.FabricationDialog_GerberTitle;

                var additionalColumnsCount = this.Repository.GetAdditionalColumns().Count();
                // Needs TreeViewData, so it has to run after UpdateRows has built the rows.
                TreeListDataHelper.EnableCategoriesByDefault(this.TreeViewData, additionalColumnsCount);
            }
            finally
            {
                // Runs whether or not a step above throws, so the flag is cleared on every exit
                // path.
                this.isInitializing = false;
            }
        }
        private void UpdateRows()
        {
            TreeViewData = TreeListDataHelper.PopulateTreeViewControlCategoryData(this.isShowMirrorColumn, Repository);
        }

        /// <summary>
        /// Refreshes names in the existing rows instead of rebuilding them, and returns at once
        /// during construction.
        /// </summary>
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

        public bool G54OnApertureChange
        {
            get { return g54OnApertureChange; }
            set
            {
                SetAndRun(ref g54OnApertureChange, value, Repository.SetG54OnApertureChange, nameof(G54OnApertureChange));
            }
        }

        /// <summary>
        /// Returns the value captured in the constructor; later changes to the feature or the
        /// layers do not update it.
        /// </summary>
        public bool ShouldDisplayMirrorColumn => this.isShowMirrorColumn;

        private bool GetShowMirrorColumn()
        {
            // True if the product feature is on or the repository already has mirrored layers, so
            // existing mirrored layers keep the column visible even with the feature off.
            return this.IsMirrorFeatureEnabled() || this.Repository.HasMirroredLayers();
        }

        private bool IsMirrorFeatureEnabled()
        {
            // Each link of the chain is checked for null before use, and any null gives false.
            return EDP.GlobalVars.ProductFeatures != null &&
                    EDP.GlobalVars.ProductFeatures.GetPCBFeatures() != null &&
                    EDP.GlobalVars.ProductFeatures.GetPCBFeatures().GerberCompositeDialogMirrorColumn();
        }

        public RT_GerberOutputs.TZeroesMode LeadingTrailingZeroes
        {
            get { return leadingTrailingZeroes; }
            set
            {
                SetAndRun(ref leadingTrailingZeroes, value, Repository.SetLeadingAndTrailingZeroesMode, nameof(LeadingTrailingZeroes));
            }
        }

        public GerberX1SettingsLegacyViewModel Legacy
        {
            get { return legacy; }
            set
            {
                Set(ref legacy, value, nameof(Legacy));
            }
        }

        /// <summary>
        /// Evaluate the values stored in the Legacy aperture tab to determine wether it should be displayed.
        /// </summary>
        /// <returns>
        /// TRUE if the values in the Legacy tab are different from the default values.
        /// FALSE otherwise.
        /// </returns>
        public bool ShouldDisplayLegacyTab
        {
            get
            {
                // Once the constructor drops a default-valued Legacy, this returns false until
                // Legacy is set again.
                if (this.Legacy == null)
                {
                    return false;
                }

                // Default values are: PerLayer, embedded apertures on, border 10000000, film
                // 200000000 by 160000000, flash fills off, flash pads on, relief shapes on, and no
                // rows with a Tag. Any difference from these makes the tab show.
                if (this.Legacy.BatchMode != BatchModeType.PerLayer ||
                    this.Legacy.EmbedAperture != true ||
                    this.Legacy.BorderSize != 10000000 ||
                    this.Legacy.FilmSizeX != 200000000 ||
                    this.Legacy.FilmSizeY != 160000000 ||
                    this.Legacy.FlashAllFills != false ||
                    this.Legacy.FlashPadShapes != true ||
                    this.Legacy.GenerateReliefShapes != true ||
                    this.Legacy.ApertureList.Where(a => a.Tag != null).Count() != 0)
                {
                    // A Tag on any aperture row counts as non-default, so a single tagged row is
                    // enough to show the tab.
                    return true;
                }
                return false;
            }
        }

        public bool UsePolygonFormOctagonalParts
        {
            get { return usePolygonFormOctagonalParts; }
            set
            {
                SetAndRun(ref usePolygonFormOctagonalParts, value, Repository.SetUsePolygonFormOctagonalParts, nameof(UsePolygonFormOctagonalParts));
            }
        }

        public bool UseSoftwareArcs
        {
            get { return useSoftwareArcs; }
            set
            {
                SetAndRun(ref useSoftwareArcs, value, Repository.SetSoftwareArcs, nameof(UseSoftwareArcs));
            }
        }

        #endregion
    }
}
