/*
 * Drives a print preview dialog: it builds the settings sections from the print settings
 * repository, fetches one preview page at a time from it, and renders that page at the current
 * zoom into a bitmap exposed through PreviewSource. Page navigation, zoom, reload and printing are
 * exposed as lazily created commands. Each path that shows a different page first awaits
 * GetPreviewFromRepository, which fills PreviewData, then may fit the base size to
 * InitialPreviewWidth/InitialPreviewHeight, then calls ReloadPreview to start rendering. Messenger
 * messages mark the preview invalid or reset the page range, and Dispose cancels any running
 * render and unregisters from the messenger.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.Controls.Wpf;
using Melnotro.Common.Dialogs.Properties;
using Color = System.Windows.Media.Color;
using Image = System.Drawing.Image;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels
{
	public sealed class PrintPreviewDialogViewModel : NotifyPropertyChangedBase, IDisposable
	{
		#region Private fields

		/// <summary>
		/// Pixels per centimetre at 96 DPI (96 / 2.54), used to size the grid cells in centimetres.
		/// </summary>
		private const double PixelUnitFactorToCm = 37.7952755905512;
		/// <summary>
		/// Subtracted from both initial dimensions before fitting, so the fitted page is 20 pixels
		/// smaller than the available area in each direction.
		/// </summary>
		private const double PreviewInitialMargin = 20;
		/// <summary>
		/// Grid cell edge in centimetres; at scale 1.0 a cell is 3 × 37.795 ≈ 113.4 pixels wide.
		/// </summary>
		private const int GridSize = 3;

		private readonly IPrintSettingsRepository repository;
		private readonly IPrintPreviewViewModelFactory factory;

		private bool disposed;

		private int previewHeight;
		private int previewWidth;

		private bool isPreviewInvalid;
		private bool hasPreviewData;
		private bool isPrinting;

		/// <summary>
		/// Raw page returned by the repository; ReloadPreview and FitPreviewSize handle a Metafile,
		/// a BitmapSource or a System.Drawing.Image, and treat anything else as no preview.
		/// </summary>
		private object previewData;

		private ICommand nextPreviewPageCommand;
		private ICommand prevPreviewCommand;
		private ICommand printCommand;
		private ICommand exportParamsCommand;
		private ICommand zoomInCommand;
		private ICommand zoomOutCommand;
		private ICommand zoomInContextCommand;
		private ICommand copyPreviewCommand;
		private ICommand zoomOutContextCommand;
		private ICommand exportPreviewToImageCommand;
		private ICommand showPrintRegionCommand;
		private ICommand showGridCommand;
		private ICommand changeUnitsCommand;
		private ICommand reloadPreviewCommand;
		private ICommand saveSettingsCommand;

		private double previewScale = 1.0;
		private int currentPreviewPage;

		private string title;

		/// <summary>
		/// Wrapper around the running or finished render; it is cancelled and replaced whenever the
		/// page or zoom changes.
		/// </summary>
		private NotifyTaskCompletion<BitmapSource> previewSource;
		private IConfigurableSection currentSection;

		/// <summary>
		/// Backing stream for the last bitmap made by GetSource; it is kept open after GetSource
		/// returns and closed on the next call.
		/// </summary>
		private MemoryStream imageMemoryStream;

		[DllImport("gdi32")]
		private static extern bool DeleteObject(IntPtr objectHandle);

		/// <summary>
		/// GDI mapping mode code passed to GdipEmfToWmfBits when converting to WMF.
		/// </summary>
		private const int MappingModeAnisotropic = 8;

		[DllImport("gdi32", CharSet = CharSet.Unicode)]
		private static extern IntPtr CopyEnhMetaFile(IntPtr sourceHandle, string fileName);

		[DllImport("gdi32")]
		private static extern bool DeleteEnhMetaFile(IntPtr metafileHandle);

		[DllImport("gdiplus.dll")]
		private static extern uint GdipEmfToWmfBits(IntPtr metafileHandle, uint bufferSize, byte[] buffer, int mappingMode, int flags);



        #endregion

        #region Constructor

        /// <summary>
        /// Create PrintPreviewDialogViewModel with PageSetup repository
        /// </summary>
        /// <param name="repository">Repository with PageSetup settings.</param>
        /// <param name="factory">A factory to create new sections.</param>
        public PrintPreviewDialogViewModel(IPrintSettingsRepository repository, IPrintPreviewViewModelFactory factory)
		{
			// Both dependencies must be set before Initialize runs, because it reads sections and
			// the title from the repository and builds section view models with the factory.
			this.repository = repository;
			this.factory = factory;
			Initialize();
			// Subscribing after Initialize means no preview message is handled while the sections
			// are still being built.
			SubscribeMessenger();
		}

		#endregion

		#region Events

		/// <summary>
		/// Occur before printing is executed and passes a value that indicates whether the Page Setup dialog printing is executed
		/// </summary>
		public event EventHandler<bool> PrintExecuted;
		/// <summary>
		/// Raised by ExportParamsCommand with no further work in this class.
		/// </summary>
		public event EventHandler ExportParamsExecuted;

		#endregion

		#region Public properties

		/// <summary>
		/// Size of the area available for the preview; set by the view before InitializePreview so
		/// the first page can be fitted to it.
		/// </summary>
		public double InitialPreviewWidth { get; set; }

        public double InitialPreviewHeight { get; set; }

		public object PreviewData
        {
            get { return previewData; }
            set
            {
                // CanSaveMetaFile depends on the type of PreviewData, so it is notified together
                // with it.
                SetAndNotifyChangedProperties(ref previewData, value, new []{ nameof(CanSaveMetaFile) });
            }
        }

		public bool HasPreviewData
		{
			get { return hasPreviewData; }
			set
			{
                Set(ref hasPreviewData, value);
			}
		}

        public bool CanSaveMetaFile => PreviewData is Metafile;

		public bool IsPreviewInvalid
		{
			get { return isPreviewInvalid; }
			set
			{
                Set(ref isPreviewInvalid, value);
			}
		}

		public bool IsPrinting
		{
			get { return isPrinting; }
			set
			{
                Set(ref isPrinting, value);
			}
		}

		public int PreviewHeight
		{
			get { return previewHeight; }
			set
			{
                // The scaled height is derived from this value, so bindings to it are refreshed
                // too.
                SetAndNotifyChangedProperties(ref previewHeight, value, new []{ nameof(PreviewHeight), nameof(ScaledPreviewHeight) });
			}
		}

		public int PreviewWidth
		{
			get { return previewWidth; }
			set
			{
                SetAndNotifyChangedProperties(ref previewWidth, value, new[] { nameof(PreviewWidth), nameof(ScaledPreviewWidth) });
			}
		}

		/// <summary>
		/// Grid cell size in pixels at the current zoom; e.g. scale 2.0 gives 2 × 3 × 37.795 ≈
		/// 226.8.
		/// </summary>
		private double GridCellSize => PreviewScale * GridSize * PixelUnitFactorToCm; 

		/// <summary>
		/// The start and end points below describe one horizontal and one vertical line, each one
		/// cell from the origin and spanning the scaled preview.
		/// </summary>
		public Point HLineStart => new Point(0f, GridCellSize);
		public Point HLineEnd =>  new Point(ScaledPreviewWidth, GridCellSize);
		public Point VLineStart => new Point(GridCellSize, 0f);
		public Point VLineEnd => new Point(GridCellSize, ScaledPreviewHeight);

		public Rect GridHorizontalRect => new Rect(new Size(ScaledPreviewWidth, GridCellSize));

		public Rect GridVerticalRect => new Rect(new Size(GridCellSize, ScaledPreviewHeight));

		/// <summary>
		/// Truncates toward zero; ZoomOutAction relies on this reaching 0 to detect a scale that is
		/// too small.
		/// </summary>
		public int ScaledPreviewHeight => (int)(PreviewScale * PreviewHeight);

		public int ScaledPreviewWidth => (int)(PreviewScale * PreviewWidth);

		public double PreviewScale
		{
			get { return previewScale; }
			set
			{
                // Every grid and scaled-size property is computed from the scale, so all of them
                // are notified here.
                SetAndNotifyChangedProperties(ref previewScale, value, new []{ nameof(PreviewScale), nameof(ScaledPreviewHeight), nameof(ScaledPreviewWidth),nameof(GridHorizontalRect) , nameof(GridVerticalRect), nameof(HLineEnd), nameof(VLineEnd), nameof(HLineStart), nameof(VLineStart)});
			}
		}

		public NotifyTaskCompletion<BitmapSource> PreviewSource
		{
			get { return previewSource; }
			private set
			{
                Set(ref previewSource, value);
			}
		}

		public string Title
		{
			get { return title; }
			set
			{
                Set(ref title, value);
			}
		}

		public ObservableCollectionEx<IConfigurableSectionViewModel> Sections { get; private set; }

		public IConfigurableSection CurrentSection
		{
			get { return currentSection; }
			set
			{
                Set(ref currentSection, value);
			}
		}

        public int CurrentPreviewPage
        {
            get { return currentPreviewPage; }
            set
            {
                // The "page X of Y" text uses the current page index, so it is refreshed on every
                // page change.
                SetAndNotifyChangedProperties(ref currentPreviewPage, value, new []{ nameof(PageOfPagesCountString) });
            }
        }

		public bool IsExportToParametersAvailable => repository.IsExportToParametersAvailable;

		/// <summary>
		/// Setting as default is offered only when export to parameters is not.
		/// </summary>
		public bool IsSetAsDefaultAvailable => !IsExportToParametersAvailable && repository.IsSaveAsDefaultAvailable;

		/// <summary>
		/// Shows the zero-based index as one-based; index 0 of 5 pages is formatted with 1 and 5.
		/// </summary>
		public string PageOfPagesCountString => string.Format(Resources.PrintPreviewDialog_Preview_PageOf, CurrentPreviewPage + 1, PageCount);

		/// <summary>
		/// Commands are created on first access and reused; the ones with a predicate are enabled
		/// only while it returns true.
		/// </summary>
		public ICommand ReloadPreviewCommand => reloadPreviewCommand ?? (reloadPreviewCommand = new SimpleCommand(ReloadPreviewCommandAction, CanReloadPreview));

		public ICommand PrintCommand => printCommand ?? (printCommand = new SimpleCommand(PrintCommandAction));

		public ICommand ExportParamsCommand => exportParamsCommand ?? (exportParamsCommand = new SimpleCommand(ExportParamsAction));

		public ICommand NextPreviewPageCommand => nextPreviewPageCommand ?? (nextPreviewPageCommand = new SimpleCommand(GoNextPage, CanGoNextPage));

		public ICommand PreviousPreviewPageCommand => prevPreviewCommand ?? (prevPreviewCommand = new SimpleCommand(GoPreviousPage, CanGoPreviousPage));

		public ICommand ZoomInCommand => zoomInCommand ?? (zoomInCommand = new SimpleCommand(ZoomInAction, CanZoomIn));

        public ICommand ZoomOutCommand => zoomOutCommand ?? (zoomOutCommand = new SimpleCommand(ZoomOutAction, CanZoomOut));

		public ICommand ZoomInContextCommand => zoomInContextCommand ?? (zoomInContextCommand = new SimpleCommand(ZoomInContextAction, CanZoomIn));

		public ICommand CopyPreviewCommand => copyPreviewCommand ?? (copyPreviewCommand = new SimpleCommand(CopyPreview));

		public ICommand ZoomOutContextCommand => zoomOutContextCommand ?? (zoomOutContextCommand = new SimpleCommand(ZoomOutContextAction, CanZoomOut));

		public ICommand ExportPreviewToImageCommand => exportPreviewToImageCommand ?? (exportPreviewToImageCommand = new SimpleCommand(SavePreviewToImage));

		public ICommand ShowPrintRegionCommand =>
				showPrintRegionCommand ?? (showPrintRegionCommand = new SimpleCommand(() => { ShowPrintRegion = !ShowPrintRegion; }));

		public ICommand ShowGridCommand => showGridCommand ?? (showGridCommand = new SimpleCommand(() => { ShowGrid = !ShowGrid; }));

		public ICommand ChangeUnitsCommand => changeUnitsCommand ?? (changeUnitsCommand = new SimpleCommand(ChangeUnits));

		public ICommand SaveSettingsCommand => saveSettingsCommand ?? (saveSettingsCommand = new SimpleCommand(SaveSettings));

		public bool IsOutJobFirstRun => repository.IsOutJobFirstRun();

		/// <summary>
		/// Number of pages the preview can step through, derived from the repository's print range.
		/// </summary>
		public int PageCount
		{
			get
			{
				// no page range enabled
				if (repository.GetPrintRange() == PrintRanges.PRINT_ALL_PAGES)
				{
					return repository.GetPagesCount();
				}

				var pagesCount = repository.GetPagesCount();
				var startPage = repository.GetStartPage();
				var stopPage = repository.GetStopPage();
				// in case if stop page is bigger than pages count - set it to pages count
				stopPage = Math.Min(pagesCount, stopPage);
				// Inclusive count after clamping; e.g. 10 pages with range 3–20 gives stop 10 and
				// 10 − 3 + 1 = 8, while a range 5–2 gives −2 and so 0.
				var diff = stopPage - startPage + 1;
				// if result smaller than 1 - there is no pages to print
				return diff >= 1 ? diff : 0;
			}
		}

		/// <summary>
		/// Offset added to the zero-based preview index to get the page index sent to the
		/// repository; with a range starting at page 3 it is 2, so preview index 0 requests page 2.
		/// </summary>
		public int StartPageDelta
		{
			get
			{
				// no page range enabled
				if (repository.GetPrintRange() == PrintRanges.PRINT_ALL_PAGES)
				{
					return 0;
				}

				var startPage = repository.GetStartPage();
				var endPage = repository.GetStopPage();

				// in case if start page is bigger than end page - nothing to preview and print.
				if (startPage > endPage)
				{
					return 0;
				}

				// decrement the count due to starting page preview index is zero
				var delta = repository.GetStartPage() - 1;
				// if result smaller than 1 - there is no start page
				return delta >= 1 ? delta : 0;
			}
		}

		#endregion

		#region Class Methods

		/// <summary>
		/// Maps the chosen file name's extension, in any letter case, to a GDI+ image format; an
		/// unknown extension falls back to PNG, while a missing one throws.
		/// </summary>
		private static ImageFormat GetImageFormat(string fileName)
		{
			// Extract the file extension
			string extension = Path.GetExtension(fileName);
			if (string.IsNullOrEmpty(extension))
			{
				throw new ArgumentException("Unable to determine file extension for fileName: " + fileName);
			}

			switch (extension.ToLower())
			{
				case ".bmp":
					return ImageFormat.Bmp;
				case ".emf":
					return ImageFormat.Emf;
				case ".wmf":
					return ImageFormat.Wmf;
				case ".jpg":
				case ".jpeg":
					return ImageFormat.Jpeg;
				case ".png":
					return ImageFormat.Png;
				case ".gif":
					return ImageFormat.Gif;

				default:
					return ImageFormat.Png;
			}
		}

		private void SaveSettings()
		{
			repository.SaveAllSettings();
		}

		/// <summary>
		/// Subscribes to all of the possible impacts that might change preview.
		/// </summary>
		public void SubscribeMessenger()
		{
			// Collection and settings changes only mark the preview invalid, whereas a range
			// change reloads it at once.
			factory.Messenger.Register<PreviewsCollectionChangedNotificationMessage>(this, OnPreviewsCollectionChangedNotificationMessage);
			factory.Messenger.Register<PreviewSettingsChangedNotificationMessage>(this, OnPreviewSizeChangedNotificationMessage);
			factory.Messenger.Register<PreviewRangeChangedMessage>(this, OnPreviewRangeChangedNotificationMessage);
		}

		/// <summary>
		/// Unsubscribes from the messenger.
		/// </summary>
		public void UnsubscribeMessenger()
		{
			// Must use the same handlers as SubscribeMessenger so each registration is removed;
			// Dispose calls this.
			factory.Messenger.Unregister<PreviewsCollectionChangedNotificationMessage>(this, OnPreviewsCollectionChangedNotificationMessage);
			factory.Messenger.Unregister<PreviewSettingsChangedNotificationMessage>(this, OnPreviewSizeChangedNotificationMessage);
			factory.Messenger.Unregister<PreviewRangeChangedMessage>(this, OnPreviewRangeChangedNotificationMessage);
		}

		private void OnPreviewRangeChangedNotificationMessage(PreviewRangeChangedMessage message)
		{
			// preview count is changing
			RaisePropertyChanged(nameof(PageOfPagesCountString));
            // The page count behind the next/previous commands has changed, so WPF is asked to
            // re-evaluate command availability.
            CommandManager.InvalidateRequerySuggested();
			// The old index may lie outside the new range, so the preview restarts at the first
			// page of the range before reloading.
			CurrentPreviewPage = 0;
			InitializePreview();
		}

		private void OnPreviewsCollectionChangedNotificationMessage(PreviewsCollectionChangedNotificationMessage message)
		{
			if (repository.HasPreview)
			{
				// Flags the preview as stale, which enables ReloadPreviewCommand; nothing is
				// regenerated until that command runs.
				IsPreviewInvalid = true;
			}
		}

		private void OnPreviewSizeChangedNotificationMessage(PreviewSettingsChangedNotificationMessage message)
		{
			if (repository.HasPreview)
			{
				IsPreviewInvalid = true;
			}
		}

		/// <summary>
		/// Shows the first preview: fetches the page data, fits it to the initial area minus the
		/// margin, and starts rendering. Does nothing while the repository has no preview.
		/// </summary>
		public async void InitializePreview()
		{
			if (!repository.HasPreview)
			{
				return;
			}

			// Must finish before fitting, because FitPreviewSize reads the size of PreviewData and
			// ReloadPreview renders it.
			await GetPreviewFromRepository();

			FitPreviewSize(InitialPreviewWidth - PreviewInitialMargin, InitialPreviewHeight - PreviewInitialMargin);

			ReloadPreview();
		}

		/// <summary>
		/// Resizes preview to fit desired width and height.
		/// </summary>
        private void FitPreviewSize(double fitToWidth, double fitToHeight)
        {
            // Keeps the aspect ratio of the page and limits whichever side would overflow. E.g. an
            // 800×600 page in a 400×400 area has ratio 1.33 > 1, so width becomes 400 and height
            // 400 × 600 / 800 = 300.
            if (PreviewData == null) return;

            double imageWidth = 0;
            double imageHeight = 0;

            switch (PreviewData)
            {
                case Metafile metafile:
                    imageWidth = metafile.Width;
                    imageHeight = metafile.Height;
                    break;

                case BitmapSource bitmapSource:
                    imageWidth = bitmapSource.Width;
                    imageHeight = bitmapSource.Height;
                    break;

                case Image image:
                    imageHeight = image.Height;
                    imageWidth = image.Width;
                    break;
            }

            var aspectRatio = imageWidth / imageHeight;

            var bmpRatio = fitToWidth / fitToHeight;
            if (aspectRatio > bmpRatio)
            {
                PreviewHeight = (int)(fitToWidth * imageHeight / imageWidth);
                PreviewWidth = (int)fitToWidth;
            }
            else
            {
                PreviewWidth = (int)(fitToHeight * imageWidth / imageHeight);
                PreviewHeight = (int)fitToHeight;
            }
        }

		private void Initialize()
		{
			Sections = new ObservableCollectionEx<IConfigurableSectionViewModel>();
			// Change notifications are suppressed while the collection is filled, and only
			// available section view models are added.
			using (Sections.DeclareSuppressChangeEventsBlock())
			{
				foreach (var section in repository.GetAvailableSections())
				{
					var viewModel = factory?.Construct(section, repository);
					if (viewModel != null && viewModel.IsAvailable)
					{
						Sections.Add(viewModel);
					}
				}
			}
			Title = repository?.GetPrintSettingsTitle();
			// On a first run the preview starts marked invalid, so the reload command is enabled
			// from the start.
			if (repository.IsOutJobFirstRun())
			{
				IsPreviewInvalid = true;
			}
		}

		private void ChangeUnits()
		{
			repository.ToggleUnits();
			// Other view models are told about the unit change through the messenger; this class
			// does not reload the preview itself.
			factory.Messenger.Send(new UnitsChangedMessage(this));
		}

        public bool ShowPrintRegion
        {
            get => repository.ShowPrintRegion;
            set 
            { 
                repository.ShowPrintRegion = value; 
                RaisePropertyChanged(nameof(ShowPrintRegion));
            }
        }

        public bool ShowGrid
        {
            get => repository.ShowGrid;
            set
            {
                repository.ShowGrid = value; RaisePropertyChanged(nameof(ShowGrid));

                // The grid geometry is refreshed only when the grid is switched on; switching it
                // off only notifies ShowGrid.
                if (value)
                {
                    RaisePropertyChanged(nameof(ScaledPreviewHeight));
                    RaisePropertyChanged(nameof(ScaledPreviewWidth));
                    RaisePropertyChanged(nameof(GridHorizontalRect));
                    RaisePropertyChanged(nameof(GridVerticalRect));

                    RaisePropertyChanged(nameof(VLineStart));
                    RaisePropertyChanged(nameof(VLineEnd));
                    RaisePropertyChanged(nameof(HLineStart));
                    RaisePropertyChanged(nameof(HLineEnd));
                }
            }
        }


        #endregion

        #region Commands members

        /// <summary>
        /// Executes print command.
        /// </summary>
        private void PrintCommandAction()
		{
			// IsPrinting stays true for the whole synchronous print and is cleared in the finally
			// block even if printing throws.
			IsPrinting = true;
			try
			{
				repository.Print();
				// The print range is reset only after a successful print, followed by
				// PrintExecuted.
				factory.Messenger.Send(new ResetPrintRangeSettingsMessage(this));
				OnPrintExecuted();
			}
			finally
			{
				IsPrinting = false;
			}
		}

		private void ExportParamsAction()
		{
			OnExportParamsExecuted();
		}

		private bool CanGoPreviousPage()
		{
			return CurrentPreviewPage > 0;
		}

		private bool CanGoNextPage()
		{
			// With no pages PageCount − 1 is −1, so the command stays disabled.
			return CurrentPreviewPage < PageCount - 1;
		}

		/// <summary>
		/// The index is changed first, because GetPreviewFromRepository reads CurrentPreviewPage to
		/// choose the page to fetch.
		/// </summary>
		private async void GoPreviousPage()
		{
			CurrentPreviewPage--;
			await ReloadDifferentPreview();
		}

		private async void GoNextPage()
		{
			CurrentPreviewPage++;
			await ReloadDifferentPreview();
		}

		/// <summary>
		/// Cancels and clears the current render so the old page is not shown while the new one
		/// loads, then fetches the page at the current index, refreshes the page text and starts a
		/// new render; fitSize also refits the base size.
		/// </summary>
		private async Task ReloadDifferentPreview(bool fitSize = false)
		{
			PreviewSource?.Cancel();
			PreviewSource = null;

			await GetPreviewFromRepository();

			RaisePropertyChanged(nameof(PageOfPagesCountString));

			if(fitSize)
			{
				FitPreviewSize(InitialPreviewWidth - PreviewInitialMargin, InitialPreviewHeight - PreviewInitialMargin);
			}

			ReloadPreview();
		}

		private async Task GetPreviewFromRepository()
		{
			// HasPreviewData is true while the fetch is pending and afterwards reflects whether
			// the repository returned any page.
			HasPreviewData = true;
			PreviewData = await repository.GetPreviewPage(CurrentPreviewPage + StartPageDelta);
			HasPreviewData = (PreviewData != null);
		}

        /// <summary>
        /// Starts a render of PreviewData at the current scaled size, first cancelling any previous
        /// one. The optional bitmap, passed on zoom, is handed to the new task wrapper along with
        /// the render function; an unsupported or null PreviewData clears PreviewSource.
        /// </summary>
        private void ReloadPreview(BitmapSource preview = null)
		{
            PreviewSource?.Cancel();

            switch (PreviewData)
            {
                case Metafile metafile:
                    PreviewSource = new NotifyTaskCompletion<BitmapSource>(
                            t => ProcessMetafile(metafile, ScaledPreviewWidth, ScaledPreviewHeight, t), preview);
                    break;
                case BitmapSource bitmapSource:
                    PreviewSource = new NotifyTaskCompletion<BitmapSource>(
                            t => bitmapSource, preview);
					break;
                case Image image:
                    PreviewSource = new NotifyTaskCompletion<BitmapSource>(
                            t => GetSource(image), preview);
					break;

                default:
                    PreviewSource = null;
                    break;
            }
        }

		private bool CanReloadPreview()
		{
			return IsPreviewInvalid;
		}

		private async void ReloadPreviewCommandAction()
		{
			// The flag is cleared first so the command disables right away, then pages are
			// regenerated before the page count is checked.
			IsPreviewInvalid = false;
			repository.RegeneratePages();
			// Reset page to zero when the current page no longer exists.
			if (CurrentPreviewPage >= PageCount)
			{
				CurrentPreviewPage = 0;
			}
			RaisePropertyChanged(nameof(PageOfPagesCountString));
			// Regenerate shown page
			await ReloadDifferentPreview(true);
			// Regenerating resets message queue
			factory.Messenger.Send(new PagesRegeneratedMessage(this));
			// Regeneration may change whether this counts as a first run, so bindings to
			// IsOutJobFirstRun are refreshed.
			OnPropertyChanged(nameof(IsOutJobFirstRun));
		}

		private void SavePreviewToImage()
		{
			// Only metafile previews can be exported; for other page types the command does
			// nothing.
			if (!(PreviewData is Metafile image))
			{
				return;
			}
			var extensions = new StringBuilder();
			extensions.Append("PNG (*.png)|*.png|");
			extensions.Append("JPEG (*.jpg)|*.jpg|");
			extensions.Append("BMP (*.bmp)|*.bmp|");
			extensions.Append("GIF (*.gif)|*.gif|");
			extensions.Append("WMF (*.wmf)|*.wmf|");
			extensions.Append("EMF (*.emf)|*.emf");
			var sdlg = new System.Windows.Forms.SaveFileDialog {Filter = extensions.ToString()};

			if (sdlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
			{
				return;
			}

			var format = GetImageFormat(sdlg.FileName);
			// EMF and WMF are written through native GDI calls; every other format goes through
			// Image.Save with the format picked from the extension.
			if (format.Equals(ImageFormat.Emf) || format.Equals(ImageFormat.Wmf))
			{
				SaveMetafile(image, sdlg.FileName, format);
				return;
			}

			image.Save(sdlg.FileName, format);
		}

		private static void SaveMetafile(Metafile metafile, string fileName, ImageFormat format)
		{
			// A copy is used because taking the handle leaves the metafile unusable.
			using (var copy = (Metafile)metafile.Clone())
			{
				var handle = copy.GetHenhmetafile();
				try
				{
					if (format.Equals(ImageFormat.Emf))
					{
						// CopyEnhMetaFile writes the metafile to fileName, and the handle it
						// returns is released at once since only the file is needed.
						DeleteEnhMetaFile(CopyEnhMetaFile(handle, fileName));
					}
					else
					{
						// The first call with no buffer returns the required size; the second
						// fills a buffer of that size with the WMF bytes.
						var size = GdipEmfToWmfBits(handle, 0, null, MappingModeAnisotropic, 0);
						var buffer = new byte[size];
						GdipEmfToWmfBits(handle, size, buffer, MappingModeAnisotropic, 0);
						File.WriteAllBytes(fileName, buffer);
					}
				}
				finally
				{
					// Frees the handle taken from the copy whatever the outcome of the write.
					DeleteEnhMetaFile(handle);
				}
			}
		}

		private void ZoomOutContextAction()
		{
			// assume that we do surfing with keyboard
			IInputElement element = System.Windows.Input.Keyboard.FocusedElement;
			// Without a focused visual there is no element to send a key to, so the preview zoom
			// is changed directly.
			if (!(element is System.Windows.Media.Visual))
			{
				ZoomOutAction();
				return;
			}
			// Otherwise a PageDown key event is sent to the focused element, so the zoom command
			// acts as a key press there.
			RaiseKeyboardEvent(element, System.Windows.Input.Key.PageDown);
		}

		private void ZoomInContextAction()
		{
			// assume that we do surfing with keyboard
			IInputElement element = System.Windows.Input.Keyboard.FocusedElement;
			if (!(element is System.Windows.Media.Visual))
			{
				ZoomInAction();
				return;
			}
			RaiseKeyboardEvent(element, System.Windows.Input.Key.PageUp);
		}

		private void CopyPreview()
		{
			// Uses the same page index mapping as GetPreviewFromRepository, so the copied page is
			// the one on screen.
			repository.CopyCurrentPage(CurrentPreviewPage + StartPageDelta);
		}

		private void RaiseKeyboardEvent(IInputElement element, System.Windows.Input.Key key)
		{
			// Builds a key-down event for the primary keyboard with a zero timestamp, raised as
			// the tunnelling PreviewKeyDown event on the element.
			var args = new System.Windows.Input.KeyEventArgs(System.Windows.Input.Keyboard.PrimaryDevice, PresentationSource.FromVisual((System.Windows.Media.Visual) element), 0, key)
			{
				RoutedEvent = System.Windows.Input.Keyboard.PreviewKeyDownEvent
			};
			element.RaiseEvent(args);
		}

		private void ZoomInAction()
		{
			// Zoom in has no upper limit here; the current bitmap is passed to the new render.
			PreviewScale += repository.ZoomStepSize;
			ReloadPreview(PreviewSource?.Result);
		}

		private void ZoomOutAction()
		{
			// A scale below one step cannot be reduced without going to zero or below; e.g. step
			// 0.25 with scale 0.2 leaves the scale unchanged.
			if (PreviewScale < repository.ZoomStepSize)
			{
				return;
			}

			var startScale = PreviewScale;
			PreviewScale -= repository.ZoomStepSize;

			// if this zoom produces a preview that has no space to show - restore the previous scale.
			if (ScaledPreviewHeight == 0 || ScaledPreviewWidth == 0)
			{
				PreviewScale = startScale;
				return;
			}

			ReloadPreview(PreviewSource?.Result);
		}

		private bool CanZoomIn()
		{
			return repository.HasPreview;
		}

		private bool CanZoomOut()
		{
			return repository.HasPreview;
		}

        /// <summary>
        /// Renders the metafile on the render task; any failure, including a cancelled render,
        /// yields null instead of an exception.
        /// </summary>
        private BitmapSource ProcessMetafile(Metafile emfMetaFile, int width, int height, CancellationToken cancellationToken)
        {
            if (emfMetaFile == null)
            {
                return null;
            }

            // CPR54495: this is a work around for emfMetaFile is in use exception
            lock (emfMetaFile)
            {
                try
                {
                    return ToBitmapSource(emfMetaFile, width, height, cancellationToken);
                }
                catch
                {
                    // This happens sometime, when zoom feature is applied emfMetaFile is in use exception occurs.
                    return null;
                }
            }
        }

		/// <summary>
		/// Draws the metafile scaled into a new bitmap of the target size and turns it into a
		/// frozen WPF BitmapSource. Cancellation is checked between steps, and the DrawImage abort
		/// callback stops drawing once cancellation is requested.
		/// </summary>
		private BitmapSource ToBitmapSource(Metafile emfMetaFile, int width, int height, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            using (Bitmap bmp = new Bitmap(width, height))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // The bitmap takes the metafile's resolution before drawing.
                bmp.SetResolution(emfMetaFile.HorizontalResolution, emfMetaFile.VerticalResolution);
                cancellationToken.ThrowIfCancellationRequested();

                using (Graphics graphics = Graphics.FromImage(bmp))
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    using (ImageAttributes ia = new ImageAttributes())
                    {
                        cancellationToken.ThrowIfCancellationRequested();

                        graphics.DrawImage(emfMetaFile, new Rectangle(0, 0, width, height), 0, 0, emfMetaFile.Width,
                                           emfMetaFile.Height, GraphicsUnit.Pixel, ia, 
                                           callbackdata => cancellationToken.IsCancellationRequested);
                    }

                    cancellationToken.ThrowIfCancellationRequested();

                    // GetHbitmap creates a GDI bitmap handle that is not managed, so it is freed
                    // with DeleteObject once WPF has copied it.
                    var ip = bmp.GetHbitmap();
                    try
                    {
                        var bitmapSource =
                            Imaging.CreateBitmapSourceFromHBitmap(ip, IntPtr.Zero, Int32Rect.Empty,
                                                                  BitmapSizeOptions.FromEmptyOptions());
                        // A frozen BitmapSource can be used from threads other than the one that
                        // rendered it.
                        bitmapSource.Freeze();
                        return bitmapSource;
                    }
                    finally
                    {
                        DeleteObject(ip);
                    }
                }
            }
        }

        /// <summary>
        /// Encodes the image as BMP into a memory stream and decodes a frame from it; the stream is
        /// kept in a field rather than disposed here, and the previous stream is closed first.
        /// </summary>
        public BitmapSource GetSource(Image image)
		{
			imageMemoryStream?.Close();
			imageMemoryStream = new MemoryStream();
			image.Save(imageMemoryStream, System.Drawing.Imaging.ImageFormat.Bmp);
			return BitmapFrame.Create(imageMemoryStream);
		}

		public void Dispose()
		{
			// Repeated calls do nothing after the first.
			if (disposed)
			{
				return;
			}
			PreviewSource?.Cancel();
			UnsubscribeMessenger();

			disposed = true;
		}

		private void OnPrintExecuted()
		{
			// The argument is true when export to parameters is not available.
			PrintExecuted?.Invoke(this, !IsExportToParametersAvailable);
		}

		private void OnExportParamsExecuted()
		{
			ExportParamsExecuted?.Invoke(this, EventArgs.Empty);
		}

        public void RestoreSettings()
        {
            repository.RestoreSettings();
        }

		#endregion
	}
}
