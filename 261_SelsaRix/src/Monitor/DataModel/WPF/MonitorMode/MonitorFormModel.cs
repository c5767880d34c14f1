/*
 * Drives the monitor window and its tray icon from upload-state snapshots that ServiceManager
 * passes to OnServiceMonitor. Each snapshot is handled on the UI dispatcher. It is merged into the
 * data and storage row collections, and it picks one of three mutually exclusive views: monitor,
 * connection or exception. For each distinct locker path taken from the data items, a background
 * poll waits for the locker file to disappear, then shows a balloon tip and a dialog of links.
 * Start and Stop go through ServiceManager.SetActiveState before they change menu enablement.
 * Closing the window only hides it until CloseApp sets the exiting flag.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Util = SelsaRix.GarmeTia.Utils;
using System.Windows.Forms;
using System.Drawing;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.Monitor.DataModel.Helpers;
using SelsaRix.Monitor.Properties;
using SelsaRix.Monitor.UploaderServiceReference;
using SelsaRix.UI;
using SelsaRix.UI.Commands;
using SelsaRix.UI.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SelsaRix.GarmeTia;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Size = System.Drawing.Size;

namespace SelsaRix.Monitor.DataModel.WPF.MonitorMode
{
    /// <summary>
    /// form model. All Properties, commands, event handlers are kept here
    /// </summary>
    public class MonitorFormModel : SelsaRix.UI.CommonModel, INotifyPropertyChanged
    {
        #region Properties from service

        private string monitorStatus;
        private string uploaderStatus;
        /// <summary>
        /// The first title has no service version. The AppName setter rebuilds the title from this
        /// prefix plus the given value, so the prefix is never doubled.
        /// </summary>
        private string appName = $"{Resources.ApplicationName}. Version {Util.GetExtractorVersion()}";

        // File context mapping service properties keys
        private const string separator = "?:";
        /// <summary>
        /// Each suffix goes after the separator to form lookup keys in the context mapping's
        /// fileItems dictionary. For example, "a.png" with the thumbnail suffix becomes
        /// "a.png?:Thumbnail".
        /// </summary>
        private const string thumbnailKey = "Thumbnail";
        private const string referenceKey = "Reference";
        private const string viewerKey = "Viewer";

        // Monitor in progress list
        private readonly List<string> monitorsInProgress = new List<string>();

        // Dispatcher for UI stream
        private readonly System.Windows.Threading.Dispatcher currentDispatcher;

        // Main window
        private readonly System.Windows.Window window;

        // WM service folder full directory name
        private readonly string wmFolderPath;

        // Actual UploadsState object from service
        private GetUploadsState actualUploadsState;

        // Application shutting down
        private bool exiting = false;

        // Animation timer and icons for Resoures for tray icon

        private DispatcherTimer animationTimer;
        /// <summary>
        /// Index into animationIcons. It advances modulo the array length on each timer tick and is
        /// reset to 0 when the animation starts.
        /// </summary>
        private int animationFrame = 0;
        private System.Drawing.Icon[] animationIcons;

        // Tray icon
        private System.Windows.Forms.NotifyIcon notifyIcon;

        #endregion
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="window"></param>
        public MonitorFormModel(MonitorForm window)
        {
            // Kept so CloseApp can close the window and the Closing handler and tray double-click
            // can hide or restore it.
            this.window = window;

            // Init dispatcher and key properties
            this.currentDispatcher = Dispatcher.FromThread(Thread.CurrentThread);
            // Folder under roaming AppData where the context mapping file and the clear-and-update
            // signal file are looked up.
            this.wmFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), $"SelsaRix\\{Resources.ServiceFolder}");

            // Set tabs starting index
            SetTabIndex(0);

            // Lock views
            this.IsExceptionVisible = true;

            // The monitoring callback, the Clear && update command and the tabs all share these
            // two models, so every path changes the same row collections.
            var selsaRixDataModel = new SelsaRixDataModel();
            var storageDataModel = new StorageDataModel();


            // Run service monitor
            ServiceManager.StartMonitoring(async uploadsState => await OnServiceMonitor(uploadsState, selsaRixDataModel, storageDataModel));

            UIHelper.SetParentWindow(new WindowInteropHelper(window).Handle);

            // Commands
            // Start menu
            var startMenuItem = new MenuItemModel
            {
                Id = Resources.StartMenu,
                Name = Resources.StartMenu,
                Command = new CustomCommand(() =>
                {
                    // Call WM service first
                    ServiceManager.SetActiveState(true, () =>
                    {
                        // Passed as the callback to SetActiveState rather than called directly, so
                        // the status text and menu states change through the service call.
                        StartUploading();
                    });
                }),
                Background = System.Windows.Media.Brushes.LightGray,
                Icon = Resources.StartMenuIcon,
                IconForeground = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#3eb5f1"))
            };
            // Stop menu
            var stopMenuItem = new MenuItemModel
            {
                Id = Resources.StopMenu,
                Name = Resources.StopMenu,
                Command = new CustomCommand(() =>
                {
                    // Call WM service first
                    ServiceManager.SetActiveState(false, () =>
                    {
                        StopUploading();
                    });
                }),
                Background = System.Windows.Media.Brushes.LightGray,
                Icon = Resources.StopMenuIcon,
                IconForeground = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#3eb5f1"))
            };
            // Exit menu
            var exitMenuItem = new MenuItemModel
            {
                Id = Resources.ExitMenu,
                Name = Resources.ExitMenu,
                Command = new CustomCommand(() =>
                {
                    // CloseApp sets the exiting flag first, so the Closing handler lets this close
                    // go through instead of hiding the window.
                    CloseApp();
                }),
                Background = System.Windows.Media.Brushes.LightGray,
                Icon = Resources.ExitMenuIcon,
                IconForeground = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#3eb5f1"))
            };
            
            // The main menu holds four items. The tray menu gets only Start, Stop and Exit, and
            // these are the same MenuItemModel instances, so tray clicks run the same commands.
            this.MenuItems = new System.Collections.ObjectModel.ObservableCollection<MenuItemModel>
            {
                startMenuItem,
                stopMenuItem,
                // Clear && update menu
                new MenuItemModel
                {
                    Id = Resources.ClearUpdateMenu,
                    Name = Resources.ClearUpdateMenu,
                    Command = new CustomCommand(async () =>
                    {
                        // Clears both row collections, then asks the service to send fresh state
                        // that refills them.
                        await ClearAndUpdate(selsaRixDataModel, storageDataModel);
                    }),
                    Background = System.Windows.Media.Brushes.LightGray,
                    Icon = Resources.ClearUpdateMenuIcon,
                    IconForeground = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#3eb5f1"))
                },
                // Exit
                exitMenuItem
            };

            // Tabs
            this.TabItems = new System.Collections.ObjectModel.ObservableCollection<TabItemViewModel>
            {
                new TabItemViewModel
                {
                    // Index 0 is the data tab, which is the one SetTabIndex(0) selected above.
                    Name = Resources.DataTab,
                    Content = selsaRixDataModel
                },
                new TabItemViewModel
                {
                    Name = Resources.StorageTab,
                    Content = storageDataModel
                }
            };

            // The tray menu items copy IsEnabled only once, when they are created.
            // UpdateMenuItemsStates keeps them in step later by matching their text.
            InitializeTrayIcon(window, new System.Collections.ObjectModel.ObservableCollection<MenuItemModel>(){ startMenuItem, stopMenuItem, exitMenuItem });

            // Creates the icon array and the timer that StartAnimation and StopAnimation use.
            InitializeAnimationIcons();

            // Starts with Start disabled and Stop enabled. It reads the tray icon's context menu,
            // so it has to run after InitializeTrayIcon.
            UpdateMenuItemsStates(false);

            // Handle the Closing event to minimize the form
            window.Closing += (sender, e) =>
            {
                // Without the exiting flag, the close is cancelled and the window is only hidden,
                // so the app stays alive in the tray.
                if (!exiting)
                {
                    e.Cancel = true;
                    window.Hide();
                }
                else
                {
                    // Hides the tray icon as the app really closes, so the icon does not stay in
                    // the notification area.
                    notifyIcon.Visible = false;
                }
            };
        }

        #region Closing

        /// <summary>
        /// Close application
        /// </summary>
        public void CloseApp()
        {
            // Send command to service about exit
            exiting = true;
            // Runs before the window closes, so the service connection is released even though
            // Close happens later on the dispatcher.
            ServiceManager.CloseServiceConnection();
            // CloseApp can be reached from a tray menu click, so Close is invoked on the captured
            // UI dispatcher. The Closing handler then sees exiting as true.
            currentDispatcher.Invoke(() =>
            {
                // Close app
                window.Close();
            });
        }

        #endregion

        #region Naming and status

        public string AppName
        {
            get
            {
                return appName;
            }
            set
            {
                // Ignores the current title and always rebuilds it from the prefix. For example,
                // setting "2.1" gives "<ApplicationName>. Version <extractor version> / 2.1".
                appName = $"{Resources.ApplicationName}. Version {Util.GetExtractorVersion()} / {value}";
                OnPropertyChange("AppName");
            }
        }

        /// <summary>
        /// File uploading status
        /// </summary>
        public string MonitorStatus
        {
            get
            {
                return monitorStatus;
            }
            set
            {
                monitorStatus = value;
                OnPropertyChange("MonitorStatus");
            }
        }

        /// <summary>
        /// Uploader service status
        /// </summary>
        public string UploaderStatus
        {
            get
            {
                return uploaderStatus;
            }
            set
            {
                uploaderStatus = value;
                OnPropertyChange("UploaderStatus");
            }
        }

        #endregion

        #region Visibility

        private bool isMonitorVisible;

        public bool IsMonitorVisible
        {
            get
            {
                return isMonitorVisible;
            }
            set
            {
                isMonitorVisible = value;
                OnPropertyChange("IsMonitorVisible");
                // Only the true case cascades. Setting the other two flags to false enters their
                // setters, but their blocks are skipped, so the mutual updates do not loop.
                if (isMonitorVisible)
                {
                    this.IsConnectionVisible = !isMonitorVisible;
                    this.IsExceptionVisible = !isMonitorVisible;
                    // A stopped status is left as it is, so showing the monitor view does not
                    // replace Stop with progress counts or restart the icon animation.
                    if (this.MonitorStatus != Resources.StopStatus)
                    {
                        // Set extraxtion process status
                        this.MonitorStatus = this.SetMonitorProgress();
                        // Start animation
                        StartAnimation();
                    }
                }
            }
        }

        private bool isConnectionVisible;

        public bool IsConnectionVisible
        {
            get
            {
                return isConnectionVisible;
            }
            set
            {
                isConnectionVisible = value;
                OnPropertyChange("IsConnectionVisible");
                if (isConnectionVisible)
                {
                    this.IsMonitorVisible = !isConnectionVisible;
                    this.IsExceptionVisible = !isConnectionVisible;
                    // As in IsMonitorVisible, a stopped status is kept. Otherwise the connection
                    // status replaces it and the tray icon goes back to the base frame.
                    if (this.MonitorStatus != Resources.StopStatus)
                    {
                        this.MonitorStatus = Resources.ConnectionStatus;
                        // Stop animation
                        StopAnimation();
                    }
                }
            }
        }

        private bool isExceptionVisible;

        public bool IsExceptionVisible
        {
            get
            {
                return isExceptionVisible;
            }
            set
            {
                isExceptionVisible = value;
                OnPropertyChange("IsExceptionVisible");
                if (isExceptionVisible)
                {
                    this.IsMonitorVisible = !isExceptionVisible;
                    this.IsConnectionVisible = !isExceptionVisible;
                    // Unlike the other two views, the exception view sets its status even when
                    // monitoring was stopped.
                    this.MonitorStatus = Resources.ExceptionStatus;
                    // Stop animation
                    StopAnimation();
                }
            }
        }

        #endregion

        #region Menu items

        /// <summary>
        /// Filled once in the constructor and never replaced. Only the items' IsEnabled values
        /// change later.
        /// </summary>
        public ObservableCollection<MenuItemModel> MenuItems { get; }

        #endregion

        #region Tabs

        public ObservableCollection<TabItemViewModel> TabItems { get; }

        private int selectedTabIndex;

        public int SelectedTabIndex
        {
            get
            {
                return selectedTabIndex;
            }
            set
            {
                selectedTabIndex = value;
                OnPropertyChange("SelectedTabIndex");

            }
        }

        /// <summary>
        /// Used by the constructor to select the first tab. It goes through the property, so a
        /// change notification is raised.
        /// </summary>
        public void SetTabIndex(int newIndex)
        {
            this.SelectedTabIndex = newIndex;
        }
        #endregion

        #region Tray menu

        /// <summary>
        /// Show balloon tip from tray icon
        /// </summary>
        /// <param name="tipText"></param>
        /// <param name="url"></param>
        /// <param name="tipTitle"></param>
        /// <param name="tipIcon"></param>
        public void ShowBalloonTip(string tipText, string url, string tipTitle = "[SelsaRix]", ToolTipIcon tipIcon = ToolTipIcon.Info)
        {
            // The icon is made visible before the balloon is shown, because a balloon needs a
            // visible tray icon. The url, which may be null, is kept in Tag as given.
            notifyIcon.Visible = true;
            notifyIcon.Tag = url;
            notifyIcon.ShowBalloonTip(1, tipTitle, tipText, tipIcon);
        }

        private void InitializeTrayIcon(System.Windows.Window window, System.Collections.ObjectModel.ObservableCollection<MenuItemModel> contextMenuItems)
        {
            // Init tray icon
            notifyIcon = new System.Windows.Forms.NotifyIcon
            {
                Icon = Resources.SelsaRix,
                Text = Resources.ApplicationName,
                Visible = true
            };

            notifyIcon.DoubleClick += (sender, args) =>
            {
                // Any exception from showing or restoring the window is swallowed, so a tray
                // double-click never throws out of the event handler.
                try
                {
                    window.Show();
                    window.WindowState = WindowState.Normal;
                }
                catch
                {
                }
            };
            // Add tray icon context menu
            notifyIcon.ContextMenu = new ContextMenu(contextMenuItems.Select(contextMenuItem =>
            {
                // Enabled is copied from the model once here. It is not bound, so later changes
                // must be pushed by UpdateMenuItemsStates.
                var trayContextMenuItem = new MenuItem
                {
                    Text = contextMenuItem.Name,
                    Enabled = contextMenuItem.IsEnabled,
                };
                trayContextMenuItem.Click += (s, e) =>
                {
                    // Runs the same CustomCommand as the matching main-window menu item, with no
                    // parameter.
                    contextMenuItem.Command.Execute(null);
                };

                return trayContextMenuItem;
            }).ToArray());
        }

        private void InitializeAnimationIcons()
        {
            // The base icon is first, so frame 0 matches the idle tray icon. Four frames at 200 ms
            // make one full cycle every 800 ms.
            animationIcons = new Icon[]
            {
                Resources.SelsaRix,
                Resources.SelsaRix_1,
                Resources.SelsaRix_2,
                Resources.SelsaRix_3
            };

            // A DispatcherTimer made without a dispatcher argument ticks on the current thread's
            // dispatcher, so the Tick handler can set the tray icon directly.
            animationTimer = new DispatcherTimer(DispatcherPriority.Normal)
            {
                Interval = TimeSpan.FromMilliseconds(200) // Changes icon every 200ms
            };

            animationTimer.Tick += AnimationTimer_Tick;
        }

        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            // Wraps around the array. With four icons, frame 3 becomes (3 + 1) % 4 = 0.
            animationFrame = (animationFrame + 1) % animationIcons.Length;
            notifyIcon.Icon = animationIcons[animationFrame];
        }

        private void StartAnimation()
        {
            // IsMonitorVisible calls this on every snapshot that has work in progress. The guard
            // keeps a running animation from being reset to frame 0 each time.
            if (animationTimer.IsEnabled) return;

            animationFrame = 0;
            animationTimer.Start();
        }

        private void StopAnimation()
        {
            // The null-conditional check allows a call before the timer exists. An idle timer
            // returns early.
            if (animationTimer?.IsEnabled != true) return;

            animationTimer.Stop();
            // The timer may stop on any frame, so the idle icon is restored explicitly.
            notifyIcon.Icon = Resources.SelsaRix;
        }



        #endregion

        #region Form behavior on service monitor

        /// <summary>
        /// Update data list with status and exception
        /// </summary>
        /// <param name="selsaRixDataModel"></param>
        /// <param name="data"></param>
        private void UpdateDataList(SelsaRixDataModel selsaRixDataModel, UploadDataInfo[] data)
        {
            // An inner join pairs existing rows with incoming items by MetadataName and name, with
            // null treated as "". Rows missing from the snapshot are left as they are, and
            // duplicate names give one pair for each match.
            var existingMetadataTables = selsaRixDataModel.MetadataRows.Join(
                data,
                one => one.MetadataName ?? "",
                two => two.name ?? "",
                (one, two) => new { one, two }
            );

            // if win status == mon return 
            foreach (var pair in existingMetadataTables.Where(p => p.one.Status != FormatDataStatus(p.two.state)))
            {
                // update statuses
                pair.one.Status = this.FormatDataStatus(pair.two.state);
                // Details and date are refreshed only when the formatted status text has changed,
                // because the Where filter skips rows whose status is the same.
                pair.one.StatusDetails = pair.two.toolTip;
                // dateAdded is read as a tick count by the DateTime(long) constructor. "g" gives
                // the short date and short time in the current culture.
                pair.one.Date = new DateTime(pair.two.dateAdded).ToString("g");
            }

            // ToList evaluates the filter against the rows before anything is added. Two new items
            // with the same name in one snapshot therefore both become rows.
            foreach (var dataItem in data.Where(dataItem =>
                 !selsaRixDataModel.MetadataRows.Any(metadataItem => metadataItem.MetadataName == dataItem.name)
                ).ToList())
            {
                // Name drops the directory and every ".json" occurrence. For example,
                // "C:\w\part.json" becomes "part", while MetadataName keeps the full path for
                // later joins.
                selsaRixDataModel.MetadataRows.Add(new MetadataTable
                {
                    Type = dataItem.type.ToString(),
                    Name = Path.GetFileName(dataItem.name).Replace(".json", string.Empty),
                    MetadataName = dataItem.name,
                    Status = this.FormatDataStatus(dataItem.state),
                    StatusDetails = dataItem.toolTip,
                    Date = new DateTime(dataItem.dateAdded).ToString("g")
                });
            }
        }

        private JObject GetContextMapping()
        {
            // A missing mapping file gives null, and UpdateFileList then keeps its empty
            // dictionary, so no file names are replaced.
            string contextMappingFile = Path.Combine(this.wmFolderPath, Resources.ContextMappingFile);

            if (!File.Exists(contextMappingFile))
            {
                return null;
            }

            // FileShare.ReadWrite allows the read while another process still has the file open
            // for writing.
            using (var fs = new FileStream(contextMappingFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var sr = new StreamReader(fs))
            { 
                return JObject.Parse(sr.ReadToEnd());
            }
        }
        
        /// <summary>
        /// Add new rows and update existing files rows
        /// </summary>
        /// <param name="storageDataModel"></param>
        /// <param name="files"></param>
        private void UpdateFileList(StorageDataModel storageDataModel, UploadFileInfo[] files)
        {
            // Starts empty, so every ContainsKey lookup below fails when no mapping file is
            // present.
            Dictionary<string, string> fileItemsMapping = new Dictionary<string, string>();
            JObject contextMapping = this.GetContextMapping();
            if (contextMapping != null)
            {
                fileItemsMapping = contextMapping["fileItems"].ToObject<Dictionary<string, string>>();
            }

            // The same inner join as for data rows, matching FullFileName against the item's name.
            var existingFileTables = storageDataModel.FileRows.Join(
                files,
                one => one.FullFileName ?? "",
                two => two.name ?? "",
                (one, two) => new { one, two }
            );

            // update existing statuses
            foreach (var pair in existingFileTables.Where(p => p.one.Status != FormatFileStatus(p.two.status)))
            {
                pair.one.Status = FormatFileStatus(pair.two.status);
                // Only status and date are updated for existing rows. The display FileName chosen
                // when the row was added stays the same.
                pair.one.Date = pair.two.dateAdded.ToString("g");
            }

            foreach (var dataItem in files.Where(dataItem =>
                 !storageDataModel.FileRows.Any(fileItem => fileItem.FullFileName == dataItem.name)).ToList()) // Add new expisting rows
            {
                var fileName = Path.GetFileName(dataItem.name);

                // Only files whose path contains the service folder name are looked up in the
                // mapping. Other files keep their plain file name.
                if(dataItem.name.Contains(Resources.ServiceFolder))
                {
                    // The storage checks exclude one another, so at most one replacement applies.
                    // For example, a SelsaRix item "t.png" with the entry "t.png?:Thumbnail" →
                    // "Part A" is shown as "Part A".
                    var thumbnailKeyString = fileName + separator + thumbnailKey;
                    if (dataItem.storage == EStorageType.SelsaRix && fileItemsMapping.ContainsKey(thumbnailKeyString))
                    {
                        fileName = fileItemsMapping[thumbnailKeyString];
                    }

                    var referenceKeyString = fileName + separator + referenceKey;
                    if (dataItem.storage == EStorageType.SelsaRixStorage && fileItemsMapping.ContainsKey(referenceKeyString))
                    {
                        fileName = fileItemsMapping[referenceKeyString];
                    }

                    var viewerKeyString = fileName + separator + viewerKey;
                    if (dataItem.storage == EStorageType.ForgeSelsaRix && fileItemsMapping.ContainsKey(viewerKeyString))
                    {
                        fileName = fileItemsMapping[viewerKeyString];
                    }
                }

                // FileName is for display only. FullFileName is the key that later snapshots join
                // against.
                storageDataModel.FileRows.Add(new FileTable
                {
                    Storage = dataItem.storage.ToString(),
                    FileName = fileName,
                    FullFileName = dataItem.name,
                    Status = FormatFileStatus(dataItem.status),
                    Date = dataItem.dateAdded.ToString("g")
                });
            }
        }

        /// <summary>
        /// Bom document status in string mode using information by service side
        /// </summary>
        /// <param name="dataStatus"></param>
        /// <returns></returns>
        private string FormatDataStatus(DataStatus dataStatus)
        {
            switch (dataStatus)
            {
                case DataStatus.New:
                    return "Queued for sending";
                case DataStatus.InProgress:
                    return "In progress";
                case DataStatus.Created:
                    return "Generated";
                case DataStatus.Rejected:
                    return "Rejected. Not valid";
                case DataStatus.InternalError:
                    return "Failed. Internal Error";
                default:
                    // An unmapped state falls back to the enum member name.
                    return dataStatus.ToString();
            }
        }

        /// <summary>
        /// File uploading status in string mode using information by service side
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private string FormatFileStatus(EUploadStatus status)
        {
            switch (status)
            {
                case EUploadStatus.FileError:
                    return "File access error";
                case EUploadStatus.InProgress:
                    return "Uploading in progress";
                case EUploadStatus.New:
                    return "Queued for uploading"; ;
                case EUploadStatus.RefError:
                    return "Error updating SelsaRix";
                case EUploadStatus.RefUpdated:
                    return "References updated in SelsaRix";
                case EUploadStatus.Shared:
                    return "Shared in storage";
                case EUploadStatus.Uploaded:
                    return "Uploaded to storage";
                case EUploadStatus.UploadError:
                    return "Uploading error";
                case EUploadStatus.AuthorizationError:
                    return "Cloud authorization error";
                case EUploadStatus.InsufficientStorage:
                    return "Not enough space";
                default:
                    // An unmapped status falls back to the enum member name.
                    return status.ToString();
            }
        }

        /// <summary>
        /// Invoke link form with extraction results
        /// </summary>
        /// <param name="uploadsState"></param>
        private void InvokeLinks(GetUploadsState uploadsState, UploadDataInfo[] bomDocuments)
        {

            EMessageBoxIcon messageBoxIcon;
            // Null means no console URL could be derived, and an empty list means there were no
            // documents. In both cases no dialog is shown.
            var links = GenerationImportedBoMExtLinks(uploadsState, bomDocuments);
            if (links != null && links.Count > 0)
            {
                string mainText;
                // success case
                if (uploadsState.warnMessageCount + uploadsState.errorMessageCount + uploadsState.fatalMessageCount == 0)
                {
                    mainText = "Export is completed! Click the links below to open your documents:";
                    messageBoxIcon = EMessageBoxIcon.Information;
                }
                else
                {
                    // The most recently accessed file in the uploader's logs folder under
                    // CommonApplicationData is added as an extra link.
                    var recentFile = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SelsaRix\\BackgroundUploader\\logs"))
                        .GetFiles().OrderByDescending(file => file.LastAccessTime).FirstOrDefault();
                    if (recentFile != null)
                    {
                        // Each tuple is (link text, target). For the log file, these are its name
                        // and full path.
                        links.Add(new Tuple<string, string>(recentFile.Name, recentFile.FullName));
                    }

                    mainText = "Export is completed, but there are errors during the process. Click the links below to open your documents:";
                    messageBoxIcon = EMessageBoxIcon.Exclamation;
                }

                var linkForm = new MessageBoxHyperLinkForm(messageBoxIcon)
                {
                    WindowTitle = null, // Default title
                    MainLabelText = mainText,
                };
                linkForm.LinkFactory(links);
                linkForm.Refresh();
                linkForm.BringToFront();
                // ShowDialog is modal. When this runs inside a dispatcher Invoke, the calling
                // thread waits until the dialog is closed.
                linkForm.ShowDialog();
            }
        }

        /// <summary>
        /// Generate list of links
        /// </summary>
        /// <param name="uploadsState"></param>
        /// <returns></returns>
        private List<Tuple<string, string>> GenerationImportedBoMExtLinks(GetUploadsState uploadsState, UploadDataInfo[] bomDocuments)
        {
            // All links are built from the console URL, which comes from the service's API URL.
            var consoleUrl = Util.GetAppUrlByApiUrl(uploadsState.selsaRixUrl);

            if (string.IsNullOrEmpty(consoleUrl))
            {
                return null;
            }

            var links = new List<Tuple<string, string>>();

            foreach (var bomDocument in bomDocuments)
            {
                var linkText = new StringBuilder(consoleUrl);

                // For example, with bomType "MultiLevelBOM" and id 42 the link is
                // "<console>/spreadsheet/bom/42?viewMode=multiple". With "PartCatalog" it is
                // "/spreadsheet/inventory/42?viewMode=single".
                if (bomDocument.type == DataType.BOM)
                {
                    linkText = linkText.Append("/spreadsheet")
                        .Append(uploadsState.bomType.Equals("PartCatalog") ||
                                uploadsState.bomType.Equals("ItemToCatalog")
                            ? "/inventory/"
                            : "/bom/").Append(bomDocument.id)
                        .Append("?viewMode=")
                        .Append(uploadsState.bomType.Equals("MultiLevelBOM") ? "multiple" : "single");
                }
                else if (bomDocument.type == DataType.Project)
                {
                    linkText = linkText.Append("/dashboard?table=design&filter=PROJECTS&id=").Append(bomDocument.id);
                }

                // Items of any other type get the bare console URL as their link.
                var link = linkText.ToString();

                // The link text is the document's file name without ".json".
                links.Add(new Tuple<string, string>(new System.IO.FileInfo(bomDocument.name).Name.Replace(".json", string.Empty), link));
            }

            return links;
        }

        #endregion

        #region Status

        /// <summary>
        /// Set monitor progress status in readable format
        /// </summary>
        /// <returns></returns>
        private string SetMonitorProgress()
        {
            //  sum all statuses
            var inProgressTotal = this.actualUploadsState?.files.Count(file => file.status == EUploadStatus.New || file.status == EUploadStatus.InProgress) ?? 0;
            // Example: files with statuses New, Shared, RefUpdated and UploadError give "In
            // Progress: 1. Uploaded: 1. Failed: 1. Success: 1. Total: 4". Uploaded counts only
            // non-SelsaRix storage, and Success counts only SelsaRix storage.
            var uploadingTotal = this.actualUploadsState?.files.Count(file => (file.status == EUploadStatus.Uploaded && file.storage != EStorageType.SelsaRix) || file.status == EUploadStatus.Shared) ?? 0;
            // Any status outside the categories counted here adds only to Total.
            var failedTotal = this.actualUploadsState?.files.Count(file => file.status == EUploadStatus.AuthorizationError || file.status == EUploadStatus.FileError || file.status == EUploadStatus.InsufficientStorage || file.status == EUploadStatus.RefError || file.status == EUploadStatus.UploadError) ?? 0;
            var successTotal = this.actualUploadsState?.files.Count(file => (file.status == EUploadStatus.Uploaded && file.storage == EStorageType.SelsaRix) || file.status == EUploadStatus.RefUpdated) ?? 0;
            var worksTotal = this.actualUploadsState?.files.Count() ?? 0;
            // An empty or missing snapshot shows the generic progress text instead of all-zero
            // counters.
            return worksTotal == 0 ? Resources.ProgressStatus : $"In Progress: {inProgressTotal}. Uploaded: {uploadingTotal}. Failed: {failedTotal}. Success: {successTotal}. Total: {worksTotal}";
        }

        private async Task ClearAndUpdate(SelsaRixDataModel selsaRixDataModel, StorageDataModel storageDataModel)
        {
            // Clear data
            currentDispatcher.Invoke(() =>
            {
                // The row collections are cleared on the UI dispatcher, because this method is
                // also reached from the monitoring callback.
                selsaRixDataModel.MetadataRows.Clear();
                storageDataModel.FileRows.Clear();
            });

            // Awaited after the clear, so the service's refreshed state arrives into empty
            // collections.
            await ServiceManager.ClearAndUpdate();
        }

        #endregion

        #region Monitoring

        /// <summary>
        /// Poll method. Every 3 sec checks whether the locker file still exists
        /// </summary>
        /// <param name="pathToLocker"></param>
        /// <returns></returns>
        private async Task InternalMonitor(string pathToLocker)
        {
            // If the locker is already gone at the first check, no balloon or dialog is shown, and
            // only the tracking entry is removed.
            var exist = File.Exists(pathToLocker);
            if (exist)
            {
                // The loop checks and then waits 3 s, so the end of the work is noticed up to
                // about 3 s after the locker is deleted.
                while (exist)
                {
                    exist = File.Exists(pathToLocker);
                    await Task.Delay(3000);
                }

                // Notify user about finish of uploading
                ShowBalloonTip("The process is completed!", null);
                monitorsInProgress.Remove(pathToLocker);
                // Uses the latest snapshot when the poll ends, not the one that started it. Only
                // BOM and Project items with a non-empty id become links.
                currentDispatcher.Invoke(() =>
                {
                    // Runs inside Invoke, so the poll's thread waits here until the links dialog
                    // is closed.
                    InvokeLinks(this.actualUploadsState,
                        this.actualUploadsState.data.Where(d => (d.type == DataType.BOM || d.type == DataType.Project) && !string.IsNullOrEmpty(d.id)).ToArray());
                });
            }

            monitorsInProgress.Remove(pathToLocker);
        }

        /// <summary>
        /// Handle uploads state from SelsaRix Monitor Service
        /// </summary>
        /// <param name="uploadsState"></param>
        /// <returns></returns>
        private async Task OnServiceMonitor(GetUploadsState uploadsState, SelsaRixDataModel selsaRixDataModel, StorageDataModel storageDataModel)
        {
            // A null snapshot switches to the exception view, which also stops the tray animation.
            if (uploadsState == null)
            {
                this.IsExceptionVisible = true;
                return;
            }

            // If clear && update is requested
            string clearAndUpdateSignal = Path.Combine(wmFolderPath, Resources.ClearAndUpdateFile);
            // The signal file is used once. The lists are cleared, the file is deleted, and this
            // snapshot is skipped, so the next snapshot refills the lists.
            if (File.Exists(clearAndUpdateSignal))
            {
                await ClearAndUpdate(selsaRixDataModel, storageDataModel);
                File.Delete(clearAndUpdateSignal);
                return;
            }

            currentDispatcher.Invoke(() =>
            {
                // Stored before the view flags change, because IsMonitorVisible calls
                // SetMonitorProgress, which reads this field.
                this.actualUploadsState = uploadsState;
                // Puts the service version into the window title through the AppName setter.
                AppName = actualUploadsState.serviceVersion;
                UpdateDataList(selsaRixDataModel, actualUploadsState.data);
                UpdateFileList(storageDataModel, actualUploadsState.files);

                // Files uploaded to a storage other than SelsaRix, and shared files, still count as
                // in progress. Their references have not been updated yet. This matches the
                // "Uploaded" counter in SetMonitorProgress.
                var inProgressExist = actualUploadsState.data.Any(dataItem => dataItem.state == DataStatus.New || dataItem.state == DataStatus.InProgress) ||
                                      actualUploadsState.files.Any(fileItem =>
                                          fileItem.status == EUploadStatus.New || fileItem.status == EUploadStatus.InProgress || (fileItem.storage != EStorageType.SelsaRix && fileItem.status == EUploadStatus.Uploaded) || fileItem.status == EUploadStatus.Shared);
                // Work in progress shows the monitor view with counters and animation. Otherwise
                // the connection view is shown.
                if (inProgressExist)
                {
                    this.IsMonitorVisible = true;
                }
                else
                {
                    this.IsConnectionVisible = true;
                }

                if (actualUploadsState.data.Length != 0)
                {
                    // The locker lives two directories above each data item's folder. For example,
                    // "C:\w\job\out\data\a.json" maps to "C:\w\job\locker". Distinct gives one
                    // path per job folder.
                    foreach (var pathToLocker in actualUploadsState.data.Select(item => Path.Combine(new FileInfo(item.name).Directory.Parent.Parent.FullName, "locker")).Distinct())
                    { 
                        // The list keeps a second poll from starting for a locker that is already
                        // being watched.
                        if (!monitorsInProgress.Contains(pathToLocker))
                        {
                            monitorsInProgress.Add(pathToLocker);
                            // Not awaited. The poll runs on the thread pool, and this callback
                            // returns at once.
                            Task.Run(async () =>
                            {
                                await InternalMonitor(pathToLocker);
                            });
                        }
                    }
                }
            });
        }
        #endregion

        #region Menu items
        /// <summary>
        /// Items are found by comparing names and menu text with the resource strings. Stop is
        /// always set to the opposite of Start in both menus.
        /// </summary>
        private void UpdateMenuItemsStates(bool startEnabled)
        {
            // Update full menu
            var mainStart = MenuItems.FirstOrDefault(subItem => subItem.Name == Resources.StartMenu);
            mainStart.IsEnabled = startEnabled;
            // Keeps the tray's Start item in step with the main menu, because tray items are not
            // bound to the models.
            notifyIcon.ContextMenu.MenuItems.Cast<MenuItem>().FirstOrDefault(contextMenuItem => contextMenuItem.Text == Resources.StartMenu).Enabled = mainStart.IsEnabled;
            var mainStop = MenuItems.FirstOrDefault(subItem => subItem.Name == Resources.StopMenu);
            mainStop.IsEnabled = !mainStart.IsEnabled;
            notifyIcon.ContextMenu.MenuItems.Cast<MenuItem>().FirstOrDefault(contextMenuItem => contextMenuItem.Text == Resources.StopMenu).Enabled = mainStop.IsEnabled;
        }

        private void StartUploading()
        {
            // Shows the generic progress text until the next snapshot replaces it with counters.
            this.MonitorStatus = Resources.ProgressStatus;
            UpdateMenuItemsStates(false);
        }

        private void StopUploading()
        {
            // The stopped status is what the visibility setters check, so later snapshots do not
            // overwrite it with progress or connection text.
            this.MonitorStatus = Resources.StopStatus;
            UpdateMenuItemsStates(true);
            // Stop animation
            StopAnimation();
        }
    }

    #endregion
}
