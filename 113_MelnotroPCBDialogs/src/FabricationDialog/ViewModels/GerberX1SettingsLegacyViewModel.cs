/*
 * Backs the legacy Gerber X1 settings: film size and border, aperture embedding and flashing
 * options, batch mode, the origin position on the film, and an editable aperture table. The
 * constructor reads each value from the repository. Each bindable setter hands the matching
 * repository setter to SetAndRun along with its backing field. Aperture commands call a repository
 * method and then rebuild ApertureList from the repository through TreeListDataHelper, so the
 * table is replaced rather than patched. Adding and editing share EditAperture, which fills a
 * GerberApertureViewModel, shows it in a modal detail view, and stores it when the dialog is
 * accepted.
 */
using Melnotro.Common.Dialogs;
using Melnotro.Common.Dialogs.FabricationDialog;
using Melnotro.Common.Dialogs.FabricationDialog.Infrastructure;
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.Common.Dialogs.FabricationDialog.ViewModels;
using Melnotro.Common.Dialogs.FabricationDialog.Views;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.FabricationDialog.Models;
using Messaging;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// View Model for TreeViewControl composite control
    /// Extends the <see cref="BaseViewModel"/> and provides methods to populate the data structure
    /// as needed by TreeViewControl
    /// </summary>
    public class GerberX1SettingsLegacyViewModel : BaseSettingsViewModel<GerberX1Settings, IGerberSettingsRepository>
    {
        #region Commands
        /// <summary>
        /// Each command field is created on the first read of its property and then reused, so
        /// bindings get the same instance every time.
        /// </summary>
        private SimpleCommand addApertureCommand;
        private SimpleCommand loadCommand;
        private SimpleCommand editApertureCommand;
        private SimpleCommand renameApertureCommand;
        private SimpleCommand clearCommand;
        private SimpleCommand populateAperturesFromPCB;
        private SimpleCommand removeApertureCommand;
        private SimpleCommand saveCommand;
        #endregion

        #region Fields
        /// <summary>
        /// Rows for the aperture table; the whole collection is replaced after each repository
        /// change instead of being edited in place.
        /// </summary>
        private ObservableCollection<TreeViewControlRow> apertureList;
        private ObservableCollection<TreeViewControlColumn> columns;
        private BatchModeType batchMode;
        private int borderSize;
        private bool embedAperture;
        private int filmSizeX;
        private int filmSizeY;
        private bool flashAllFills;
        private bool flashPadShapes;
        private bool generateReliefShapes;
        private int maxApertureSize;
        /// <summary>
        /// Handed to each GerberApertureViewModel that EditAperture creates.
        /// </summary>
        private GerberSettingsViewModelBase<GerberSettingsBase> parentViewModel;
        private PositionOnFilm positionOnFilm;
        /// <summary>
        /// Bound to the table selection and typed as object; a selection that is not a
        /// TreeViewControlRow is turned into -1 by GetIndexFromSelectedRow.
        /// </summary>
        private object selectedRow;
        #endregion

        #region CTOR        

        public GerberX1SettingsLegacyViewModel(GerberX1Settings model, IGerberSettingsRepository repository, GerberSettingsViewModelBase<GerberSettingsBase> parentViewModel, IGerberSettingsViewModelFactory factory)
            : base(model, repository, factory)
        {
            this.parentViewModel = parentViewModel;

            // Repository comes from the base constructor, and a null one is rejected here before
            // any of the repository reads below.
            if (Repository == null)
            {
                throw new ArgumentNullException("repository");
            }

            // Columns must exist before the rows, because PopulateTreeViewApertures builds the
            // rows against them.
            Columns = TreeListDataHelper.PopulateTreeViewApertureColumns();
            ApertureList = TreeListDataHelper.PopulateTreeViewApertures(Columns, Repository);

            // These assignments go through the property setters, so each loaded value is also
            // passed to SetAndRun together with its repository setter.
            this.BorderSize = this.Repository.GetFilmBorderSize();
            this.FilmSizeX = this.Repository.GetFilmXSize();
            this.FilmSizeY = this.Repository.GetFilmYSize();
            this.EmbedAperture = this.Repository.GetEmbeddedApertures();
            this.MaxApertureSize = this.Repository.GetMaximumApertureSize();
            this.FlashAllFills = this.Repository.GetFlashAndFills();
            this.FlashPadShapes = this.Repository.GetFlashPadShapes();
            this.GenerateReliefShapes = this.Repository.GetGenerateReliefShapes();

            // The repository holds a single panelize flag, and it maps onto the two batch modes:
            // true gives PanelizeLayers and false gives PerLayer.
            this.BatchMode = (this.Repository.GetPanelize()) ? BatchModeType.PanelizeLayers : BatchModeType.PerLayer;
            // The origin value is cast straight to PositionOnFilm, so the two enums must share
            // numbering; the PositionOnFilm setter casts back the same way.
            this.PositionOnFilm = (PositionOnFilm)this.Repository.GetOriginPosition();
        }

        #endregion

        #region Command Handlers
        /// <summary>
        /// A negative focusedRow starts a new aperture from defaults; any other value fills the
        /// editor from the selected row. The same focusedRow is passed to SetApertureInfo on
        /// acceptance, so an add sends -1.
        /// </summary>
        private void EditAperture(int focusedRow)
        {
            GerberApertureViewModel mdl = new GerberApertureViewModel(this.ParentViewModel);

            if (focusedRow < 0)
            {
                // New aperture defaults: Dcode 10, round shape, 500000 by 500000, no hole, no
                // offset, no rotation, and a round hole type.
                mdl.Dcode = 10;
                mdl.Shape = RT_GerberOutputs.TApertureShape.eApertureRound;
                mdl.Usage = RT_GerberOutputs.TApertureUsage.eApUsage_Other;
                mdl.Xsize = 500000;
                mdl.Ysize = 500000;
                mdl.HoleSize = 0;
                mdl.Xoffset = 0;
                mdl.Yoffset = 0;
                mdl.Angle = 0;
                mdl.HoleType = RT_PCB.TExtendedHoleType.eRoundHole;
            }
            else
            {
                // The shown callers only pass a non-negative value after GetIndexFromSelectedRow
                // has found a TreeViewControlRow, so viewRow is not null on those paths.
                TreeViewControlRow viewRow = SelectedRow as TreeViewControlRow;
                // Cells are read by position: 0 Dcode, 1 shape, 2 usage, 3–4 X/Y size, 5 hole
                // size, 6–7 X/Y offset, 8 angle, 9 hole type. Each cast unboxes, so a cell whose
                // boxed type differs from the cast (for example an int in cell 8, which is unboxed
                // as double) throws InvalidCastException.
                mdl.Dcode = (int)viewRow.Values[0].Value;
                mdl.Shape = (RT_GerberOutputs.TApertureShape)viewRow.Values[1].Value;
                mdl.Usage = (RT_GerberOutputs.TApertureUsage)viewRow.Values[2].Value;
                mdl.Xsize = (int)viewRow.Values[3].Value;
                mdl.Ysize = (int)viewRow.Values[4].Value;
                mdl.HoleSize = (int)viewRow.Values[5].Value;
                mdl.Xoffset = (int)viewRow.Values[6].Value;
                mdl.Yoffset = (int)viewRow.Values[7].Value;
                mdl.Angle = (double)viewRow.Values[8].Value;
                mdl.HoleType = (RT_PCB.TExtendedHoleType)viewRow.Values[9].Value;
            }

            GerberApertureDetailView view = new GerberApertureDetailView(mdl);
            bool? result = view.ShowDialog();

            // A null result is accepted just like true; only an explicit false discards the edits.
            if (result != false)
            {
                // The rows are rebuilt straight after, so the table shows what the repository
                // holds after the change.
                this.Repository.SetApertureInfo(focusedRow, mdl);
                this.ApertureList = TreeListDataHelper.PopulateTreeViewApertures(Columns, Repository);
            }
        }

        /// <summary>
        /// Returns -1 when nothing is selected or the selection is not a TreeViewControlRow.
        /// Otherwise it returns the first cell's value, the Dcode, which the commands then pass on
        /// as the row argument.
        /// </summary>
        private int GetIndexFromSelectedRow()
        {
            if (this.SelectedRow == null)
            {
                return -1;
            }

            TreeViewControlRow viewRow = SelectedRow as TreeViewControlRow;
            if (viewRow == null)
            {
                return -1;
            }

            return (int)viewRow.Values[0].Value;
        }
        #endregion Command Handlers

        #region Bindable Props

        /// <summary>
        /// Command handler
        /// </summary>
        public ICommand AddApertureCommand
        {
            get
            {
                return addApertureCommand ?? (addApertureCommand = new SimpleCommand(() =>
                {
                    // -1 makes EditAperture start from defaults, and it is also the value
                    // SetApertureInfo receives on acceptance.
                    EditAperture(-1);
                }));
            }
        }

        /// <summary>
        /// property to access TreeViewData
        /// </summary>
        public ObservableCollection<TreeViewControlRow> ApertureList
        {
            get { return apertureList; }
            set { Set(ref apertureList, value, "ApertureList"); }
        }

        /// <summary>
        /// property to access TreeViewColumn
        /// </summary>
        public ObservableCollection<TreeViewControlColumn> Columns
        {
            get { return columns; }
            set { Set(ref columns, value, "Columns"); }
        }

        public BatchModeType BatchMode
        {
            get { return batchMode; }
            set
            {
                // The lambda reads BatchMode rather than value, so the repository gets the new
                // mode only if SetAndRun stores the field before it runs the action.
                // PanelizeLayers maps to true and any other mode maps to false.
                SetAndRun(ref batchMode, value, () => Repository?.SetPanelize(BatchMode == BatchModeType.PanelizeLayers), nameof(BatchMode));
            }
        }

        public int BorderSize
        {
            get { return borderSize; }
            set
            {
                SetAndRun(ref borderSize, value, Repository.SetFilmBorderSize, nameof(BorderSize));
            }
        }

        /// <summary>
        /// Command handler
        /// </summary>
        public ICommand ClearCommand
        {
            get
            {
                return clearCommand ?? (clearCommand = new SimpleCommand(() =>
                {
                    // Passes -1 instead of a row value, then rebuilds the table from what the
                    // repository now holds.
                    Repository.SetDeleteApertureInfo(-1);
                    this.ApertureList = TreeListDataHelper.PopulateTreeViewApertures(Columns, Repository);
                }));
            }
        }

        /// <summary>
        /// Command handler
        /// </summary>
        public ICommand EditApertureCommand
        {
            get
            {
                return editApertureCommand ?? (editApertureCommand = new SimpleCommand(() =>
                {
                    // Nothing happens when no row is selected.
                    int index = GetIndexFromSelectedRow();
                    if (index >= 0)
                    {
                        EditAperture(index);
                    }
                }));
            }
        }

        public bool EmbedAperture
        {
            get { return embedAperture; }
            set
            {
                SetAndRun(ref embedAperture, value, Repository.SetEmbeddedApertures, nameof(EmbedAperture));
            }
        }

        public int FilmSizeX
        {
            get { return filmSizeX; }
            set
            {
                SetAndRun(ref filmSizeX, value, Repository.SetFilmXSize, nameof(FilmSizeX));
            }
        }

        public int FilmSizeY
        {
            get { return filmSizeY; }
            set
            {
                SetAndRun(ref filmSizeY, value, Repository.SetFilmYSize, nameof(FilmSizeY));
            }
        }

        public bool FlashAllFills
        {
            get { return flashAllFills; }
            set
            {
                SetAndRun(ref flashAllFills, value, Repository.SetFlashAndFills, nameof(FlashAllFills));
            }
        }

        public bool FlashPadShapes
        {
            get { return flashPadShapes; }
            set
            {
                SetAndRun(ref flashPadShapes, value, Repository.SetFlashPadShapes, nameof(FlashPadShapes));
            }
        }

        public bool GenerateReliefShapes
        {
            get { return generateReliefShapes; }
            set
            {
                SetAndRun(ref generateReliefShapes, value, Repository.SetGenerateReliefShapes, nameof(GenerateReliefShapes));
            }
        }

        /// <summary>
        /// Command handler
        /// </summary>
        public ICommand LoadCommand
        {
            get
            {
                return loadCommand ?? (loadCommand = new SimpleCommand(() =>
                {
                    // Loads aperture data through the repository, then rebuilds the rows so the
                    // table shows the loaded set.
                    Repository.SetLoadApertureInfo();
                    this.ApertureList = TreeListDataHelper.PopulateTreeViewApertures(Columns, Repository);
                }));
            }
        }

        public int MaxApertureSize
        {
            get { return maxApertureSize; }
            set
            {
                SetAndRun(ref maxApertureSize, value, Repository.SetMaximumApertureSize, nameof(MaxApertureSize));
            }
        }

        public GerberSettingsViewModelBase<GerberSettingsBase> ParentViewModel
        {
            get { return parentViewModel; }
            set
            {
                Set(ref parentViewModel, value, nameof(ParentViewModel));
            }
        }

        /// <summary>
        /// Command handler
        /// </summary>
        public ICommand PopulateAperturesFromPCB
        {
            get
            {
                return populateAperturesFromPCB ?? (populateAperturesFromPCB = new SimpleCommand(() =>
                {
                    // Fills apertures from the board through the repository, then rebuilds the
                    // rows from the result.
                    Repository.SetPopulateApertureInfoFromPCB();
                    this.ApertureList = TreeListDataHelper.PopulateTreeViewApertures(Columns, Repository);
                }));
            }
        }

        public PositionOnFilm PositionOnFilm
        {
            get { return positionOnFilm; }
            set
            {
                // Casts back to TOriginPosition, matching the cast in the constructor; as with
                // BatchMode, the lambda reads the property, not value.
                SetAndRun(ref positionOnFilm, value, () => Repository.SetOriginPosition((RT_GerberOutputs.TOriginPosition)PositionOnFilm), nameof(PositionOnFilm));
            }
        }

        /// <summary>
        /// Command handler
        /// </summary>
        public ICommand RemoveApertureCommand
        {
            get
            {
                return removeApertureCommand ?? (removeApertureCommand = new SimpleCommand(() =>
                {
                    int index = GetIndexFromSelectedRow();
                    if (index >= 0)
                    {
                        // The value passed is the row's first cell, the same value that
                        // EditAperture passes to SetApertureInfo.
                        Repository.SetDeleteApertureInfo(index);
                        this.ApertureList = TreeListDataHelper.PopulateTreeViewApertures(Columns, Repository);
                    }
                }));
            }
        }

        /// <summary>
        /// Command handler
        /// </summary>
        public ICommand RenameApertureCommand
        {
            get
            {
                return renameApertureCommand ?? (renameApertureCommand = new SimpleCommand(() =>
                {
                    int index = GetIndexFromSelectedRow();
                    if (index >= 0)
                    {
                        // Opens the same editor as EditApertureCommand, with the same row value.
                        EditAperture(index);
                    }
                }));
            }
        }

        /// <summary>
        /// Command handler
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return saveCommand ?? (saveCommand = new SimpleCommand(() =>
                {
                    // Unlike the other aperture commands, this one does not rebuild the table
                    // afterwards.
                    Repository.SetSaveApertureInfo();
                }));
            }
        }

        public object SelectedRow
        {
            get { return selectedRow; }
            set { Set(ref selectedRow, value, nameof(SelectedRow)); }
        }
        #endregion
    }
}
