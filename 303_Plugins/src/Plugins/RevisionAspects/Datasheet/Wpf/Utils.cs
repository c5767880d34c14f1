/*
 * Utility functions for a datasheet plugin: hashing and sizing files, reading files or URLs from
 * drag-and-drop data, downloading a URL to a temp file behind a modal wait view, and vault
 * operations. The main path starts at AddDatasheetFromFile. It hashes the file and rejects it if
 * the grid already has that hash. ReleaseFileToVault then either reuses an item whose FileHash
 * parameter matches, or creates one in a "Datasheets" folder with a chosen life cycle, initial
 * state and revision scheme. Finally CreateItemLink links the current item to it.
 * DownloadFileFromVault goes the other way, copying a cached released file into the temp folder.
 * The nested Parameter class holds the parameter names shared by links, revisions and
 * GetItemLinkParameters.
 */
namespace Plugins.RevisionAspects.Datasheet.Wpf;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Controls.Wpf.Extensions;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Utils.MelnotroUtils;
using VaultExplorer.Common.Utils.Common;
using VaultExplorer.Common.Wpf.Views;
using VaultExplorer.Common.Wpf.ViewModels;
using VaultExplorer.Common.Wpf.Properties;
using DXP;

public static class Utils
{
    #region Constants

    /// <summary>
    /// Link type GUID set on each link that CreateItemLink creates.
    /// </summary>
    public const string LinkTypeDatasheetGUID = "3F4AE0F7-CE34-4626-B5AE-C87D2E3AE56D";
    /// <summary>
    /// Extensions that DownloadDatasheetFile refuses; matching is exact and includes the leading
    /// dot, the form Path.GetExtension returns.
    /// </summary>
    private static readonly List<string> prohibitedExtensions = [".php", ".asp", ".aspx", ".cgi", ".js", ".pl", ".py", ".vbs"];

    /// <summary>
    /// Data format names tried by ReadUrlFromDragDropData; the "W" format is decoded as UTF-16
    /// (Encoding.Unicode), the other as ASCII.
    /// </summary>
    private const string UnicodeUrlDataFormatName = "UniformResourceLocatorW";
    private const string AsciiUrlDataFormatName = "UniformResourceLocator";
    #endregion

    #region Functions
    /// <summary>
    /// Reads the whole file into memory and hashes its raw bytes, so two files with different names
    /// but equal content get the same hash; AddDatasheetFromFile uses this for duplicate detection
    /// and stores it as the FileHash parameter.
    /// </summary>
    public static string GetFileHash(string fullFileName)
    {
        byte[] file = File.ReadAllBytes(fullFileName);
        return GetTextHash(file);
    }

    /// <summary>
    /// Hashes the ASCII bytes of the text; DownloadFileAsync uses this on the URL, so the same URL
    /// always maps to the same temp file name.
    /// </summary>
    public static string GetTextHash(string text)
    {
        return GetTextHash(System.Text.Encoding.ASCII.GetBytes(text));
    }

    /// <summary>
    /// BitConverter.ToString yields uppercase pairs such as "0A-1B"; removing the dashes leaves two
    /// hex characters per digest byte, e.g. "0A1B".
    /// </summary>
    private static string GetTextHash(byte[] bytes)
    {
        byte[] hash = DXP.NativeMD5.GetHash(bytes);
        return BitConverter.ToString(hash).Replace("-", string.Empty);
    }

    /// <summary>
    /// Divides by 1024 at most three times, each time only while the quotient is at least 1. For
    /// 1,572,864 bytes: 1536 KB, then 1.5 MB, then stops because 1.5/1024 &lt; 1, giving "1.5" with
    /// the MB unit. The format allows up to three decimals and uses the current culture's
    /// separators.
    /// </summary>
    public static string GetFileSize(string fileName)
    {
        FileInfo finfo = new(fileName);
        decimal size = finfo.Length;
        string unit = " B";

        // Equivalent to size >= 1024, so exactly 1024 bytes becomes 1 KB.
        if ((size / 1024) >= new decimal(1))
        {
            size /= 1024;
            unit = " KB";
        }

        if ((size / 1024) >= new decimal(1))
        {
            size /= 1024;
            unit = " MB";
        }

        if ((size / 1024) >= new decimal(1))
        {
            size /= 1024;
            unit = " GB";
        }

        return string.Format("{0:#,0.###} {1}", size, unit);
    }

    /// <summary>
    /// Shows a modal InputTextDialog seeded with value, after the help decorator is applied. value
    /// is overwritten only when the dialog returns true. Cancelling or closing leaves the caller's
    /// string untouched and returns false.
    /// </summary>
    public static bool InputBox(string title, string promptText, HelpWindowDecorator helpWindowDecorator, ref string? value)
    {
        InputTextDialog dialog = new InputTextDialog()
        {
            Title = title,
            PromptText = promptText,
            EditingText = value
        };

        helpWindowDecorator.ApplyTo(dialog);

        // A null dialog result (closed without a choice) is treated as false.
        bool result = dialog.ShowDialog().GetValueOrDefault();

        if (result == true)
        {
            value = dialog.EditingText;
        }

        return result;
    }

    /// <summary>
    /// Gets the shell icon for the file's extension by extracting it from an empty temp file with
    /// that extension, then converting it to a WPF bitmap. Returns null for a null or empty name.
    /// </summary>
    public static ImageSource GetIconByFileName(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return null;
        }

        // Only the extension is used: "report.pdf" becomes "TmpFile.pdf" in the temp folder;
        // GetTempPath ends with a separator, so plain concatenation forms a valid path.
        string tmpFile = Path.GetTempPath() + "TmpFile" + Path.GetExtension(fileName);
        if (!File.Exists(tmpFile))
        {
            // Close releases the handle File.Create opened, so the icon extraction and the later
            // Delete can open the file.
            File.Create(tmpFile).Close();
        }

        if (!File.Exists(tmpFile))
        {
            return null;
        }

        ImageSource result = null;

        // Int32Rect.Empty converts the whole icon; the using block disposes the GDI icon once the
        // bitmap source is created.
        using (var icon = Icon.ExtractAssociatedIcon(tmpFile))
        {
            result = Imaging.CreateBitmapSourceFromHIcon(
                icon.Handle,
                Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }

        // The temp file is deleted whether or not this call created it.
        File.Delete(tmpFile);

        return result;
    }

    /// <summary>
    /// Used by GetItemLinkParameters so that missing parameters read as "".
    /// </summary>
    public static string StrEmptyIfNull(string value)
    {
        return value ?? string.Empty;
    }
    #endregion

    #region Parameters
    /// <summary>
    /// nameof makes each value equal its field name, e.g. FileHash is "FileHash"; these strings are
    /// the parameter keys written by CreateItemLink and ReleaseFileToVault and read by
    /// GetItemLinkParameters.
    /// </summary>
    private static class Parameter
    {
        public const string FileName = nameof(FileName);
        public const string FileSize = nameof(FileSize);
        public const string FileHash = nameof(FileHash);
        public const string Caption = nameof(Caption);
        public const string ItemLinkGUID = nameof(ItemLinkGUID);
        public const string State = nameof(State);
    }
    #endregion

    #region Drag-Drop Functions
    /// <summary>
    /// A null data object yields false instead of an exception.
    /// </summary>
    private static bool DoesDragDropDataContainUrl(IDataObject data, string urlDataFormatName)
    {
        return data != null && data.GetDataPresent(urlDataFormatName);
    }

    private static string? ReadUrlFromDragDropData(IDataObject data, string urlDataFormatName, System.Text.Encoding urlEncoding)
    {
        if (!DoesDragDropDataContainUrl(data, urlDataFormatName))
        {
            return null;
        }

        string url;
        using (Stream urlStream = (Stream)data.GetData(urlDataFormatName))
        using (var reader = new StreamReader(urlStream, urlEncoding))
        {
            url = reader.ReadToEnd();
        }

        return url.TrimEnd('\0');
    }

    /// <summary>
    /// Tries the Unicode URL format, then the ASCII URL format, and finally plain text. Plain text
    /// is accepted only when IsURL sees an absolute http/https URI. Returns null when none applies;
    /// URLs from the two URL formats are returned without IsURL validation.
    /// </summary>
    public static string? ReadUrlFromDragDropData(IDataObject data)
    {
        string? url = ReadUrlFromDragDropData(data, UnicodeUrlDataFormatName, System.Text.Encoding.Unicode);
        if (url != null)
        {
            return url;
        }

        url = ReadUrlFromDragDropData(data, AsciiUrlDataFormatName, System.Text.Encoding.ASCII);
        if (url != null)
        {
            return url;
        }

        if ((data.GetDataPresent(DataFormats.Text)) ||
        (data.GetDataPresent(DataFormats.UnicodeText)))
        {
            // Text is preferred over UnicodeText; a non-string payload becomes null via "as", and
            // IsURL(null) is false, so the result stays null.
            url = (data.GetData(DataFormats.Text) ?? data.GetData(DataFormats.UnicodeText)) as string;

            if (!IsURL(url))
            {
                url = null;
            }
        }

        return url;
    }

    #endregion

    #region File Functions

    /// <summary>
    /// new Uri throws for a string that is not a valid absolute URI. After downloading, the local
    /// path is rejected (null) when it has no extension or a prohibited one. For example, when
    /// DownloadFileAsync returns string.Empty, the extension is empty and null is returned.
    /// </summary>
    public static async Task<string> DownloadDatasheetFile(string url)
    {
        Uri uri = new Uri(url);

        if (string.IsNullOrEmpty(uri.PathAndQuery))
        {
            return null;
        }

        string datasheetFilePath = await Utils.DownloadFileAsync(url);

        string fileExtension = Path.GetExtension(datasheetFilePath);

        if (string.IsNullOrEmpty(fileExtension) || prohibitedExtensions.Contains(fileExtension))
        {
            return null;
        }

        return datasheetFilePath;
    }

    /// <summary>
    /// Downloads into %TEMP%\RevisionAspects.Datasheet\Downloads under a name equal to the URL
    /// hash, after deleting any leftover file of that name. A FileDownloader runs behind a modal
    /// PleaseWaitView, and its task then supplies the resulting path. Returns that path if the file
    /// exists, else string.Empty.
    /// </summary>
    public static async Task<string> DownloadFileAsync(string urlLink)
    {
        //Create a temp directory for downloading
        string downloadsTempPath =
            Path.Combine(Path.GetTempPath(), "RevisionAspects.Datasheet", "Downloads");

        string tempFullFileName = Path.Combine(downloadsTempPath,
            Utils.GetTextHash(urlLink));

        // CreateDirectory returns the existing directory when it is already there, so repeated
        // calls succeed.
        if (!Directory.CreateDirectory(downloadsTempPath).Exists)
        {
            throw new Exception(Properties.Resources.Message_CanNotCreateTempDirectory);
        }

        //Delete old file, if it already exists
        if (File.Exists(tempFullFileName))
        {
            File.Delete(tempFullFileName);
        }

        FileDownloader fd = new FileDownloader(new Uri(urlLink), new FileInfo(tempFullFileName));

        PleaseWaitView view = new PleaseWaitView(fd)
        {
            Title = Resources.Text_PleaseWait
        };

        // Owning the wait view by the client's current view handle keeps it above the host window;
        // with no client or view it opens unowned.
        IServerDocumentView currentView = GlobalVars.Client?.GetCurrentView();
        if (currentView != null)
        {
            new WindowInteropHelper(view).Owner = new IntPtr(currentView.GetHandle());
        }

        // ShowDialog blocks until the wait view closes; only then is the downloader's task awaited
        // for the file path.
        view.ShowDialog();

        string datasheetFile = await fd.AsyncTask;

        if (File.Exists(datasheetFile))
        {
            return datasheetFile;
        }

        return string.Empty;
    }

    /// <summary>
    /// Accepts a drag only when Copy is among the allowed effects and the data holds a non-empty
    /// FileDrop array. Directories are skipped. resultFileNames stays null until a file is found,
    /// so dropping only folders returns false with a null list.
    /// </summary>
    public static bool GetDragFiles(DragEventArgs e, out List<string>? resultFileNames)
    {
        resultFileNames = null;

        if (!e.AllowedEffects.HasFlag(DragDropEffects.Copy))
        {
            return false;
        }

        // Can only accept file drops.
        if (e.Data.GetData(DataFormats.FileDrop) is not string[] dropFilesArray || dropFilesArray.Length == 0)
        {
            return false;
        }

        foreach (string droppedFile in dropFilesArray)
        {
            // Do not allow dropping of directories.
            var dropFileAttributes = File.GetAttributes(droppedFile);
            if (dropFileAttributes.HasFlag(FileAttributes.Directory))
            {
                continue;
            }
            
            // The list is created lazily on the first real file, which keeps it null when nothing
            // qualifies.
            resultFileNames ??= [];
            resultFileNames.Add(droppedFile);
        }

        return resultFileNames?.Count > 0;
    }

    /// <summary>
    /// Linear scan with case-sensitive string equality; hashes produced by GetTextHash are
    /// uppercase hex, so equal content compares equal. An empty collection returns false.
    /// </summary>
    public static bool CheckDuplicate(ObservableCollection<RowDatasheet> dataSource, string fileHash)
    {
        foreach (var item in dataSource)
        {
            if (item.Parameters.FileHash.Equals(fileHash))
            {
                return true;
            }
        }

        return false;
    }

    #endregion

    #region Vault Functions

    /// <summary>
    /// Asks the vault for the item with the latest-revision option and returns the first revision
    /// of the result, or null when the request fails.
    /// </summary>
    public static IULB_ItemRevision GetLastRevision(IEDMS_Vault vault, string itemGUID)
    {
        //Получение свойства последней ревизии
        var res = vault.GetItemsByGUIDEx(itemGUID, new TEDMS_GetOptionSet((TEDMS_GetOption)eGetItemsOption.eGetItemsOption_GetLatestRevision), new TEDMS_VaultFlagSet(0), null, null);

        if (res.GetResult().GetSuccess())
        {
            var revGUIDs = res.GetFirstItemRevision();
            return revGUIDs;
        }

        return null;
    }

    /// <summary>
    /// Builds one link from the parent item to the child item, with both ends in the same vault and
    /// the datasheet link type. File metadata is stored as link parameters, and only the name part
    /// of fileName is kept. Returns whether AddItemLinks succeeded.
    /// </summary>
    public static bool CreateItemLink(IEDMS_Vault vault, string parentItemGUID, string childItemGUID, string fileName, string fileSize, string fileHash, string caption)
    {
        var link = vault.CreateItemLink();
        link.SetParameter(Parameter.FileName, Path.GetFileName(fileName));
        link.SetParameter(Parameter.FileHash, fileHash);
        link.SetParameter(Parameter.FileSize, fileSize);
        link.SetParameter(Parameter.Caption, caption);

        link.SetParentVaultGUID(vault.GetVaultGUID());
        link.SetChildVaultGUID(vault.GetVaultGUID());
        link.SetParentItemGUID(parentItemGUID);
        link.SetChildItemGUID(childItemGUID);
        link.SetLinkTypeGUID(LinkTypeDatasheetGUID);

        var links = vault.CreateInterfaceList();
        links.Add(link);

        return vault.AddItemLinks(links, new TEDMS_VaultFlagSet(0, TEDMS_VaultFlag.eVaultFlag_UpdateAddOnComputedProperties)).GetResult().GetSuccess();
    }

    /// <summary>
    /// Finds revisions whose FileHash parameter equals the hash, takes the first GUID and resolves
    /// it to its item GUID, so any matching revision leads to the same item. Returns string.Empty
    /// when nothing matches or the revision cannot be loaded.
    /// </summary>
    public static string GetItemGUIDByHash(IEDMS_Vault vault, string fileHash)
    {
        var result = vault.GetItemRevisionGUIDsByParameter(Parameter.FileHash, fileHash, new TEDMS_VaultFlagSet(0, TEDMS_VaultFlag.eVaultFlag_UpdateAddOnComputedProperties), null, null);

        if (result.GetResult().GetSuccess() && result.GetGUIDs().GetCount() > 0)
        {
            string revGUID = result.GetGUIDs().GetItem(0);//Для старой ревизии
            var rev = vault.ItemRevisionByGUID(revGUID);
            if (rev != null)
            {
                return rev.GetItemGUID();//Для последней ревизии
            }
        }

        return string.Empty;
    }

    public static IULB_Folder GetCurrentComponentFolder(IEDMS_Vault vault, string componetFolderGUID)
    {
        var result = vault.GetFoldersByGUID(
            componetFolderGUID,
            argIncludeAll: true,
            argErrorIfNoneFound: false,
            new TEDMS_VaultFlagSet(0, TEDMS_VaultFlag.eVaultFlag_IncludeSystemDates),
            null,
            null);

        // Waits on the asynchronous folder request, with the argument 30, before the result is
        // read.
        result.WaitUntilDone(30);

        if (!result.GetResult().GetSuccess())
        {
            throw new Exception(result.GetResult().GetFirstErrorMessage());
        }

        return result.GetFolderByGUID(componetFolderGUID);
    }

    /// <summary>
    /// Throws if the parent folder is not known to this vault. Otherwise it lists the parent's
    /// child folders, with system folders included through the context parameter, and returns the
    /// first whose HRID is exactly "Datasheets" (ordinal, case-sensitive). Returns null when there
    /// is none.
    /// </summary>
    public static IULB_Folder? GetInvisibleFolder(IEDMS_Vault vault, string parentFolderGUID)
    {
        var context = vault.CreateAsyncContext();
        context.SetParameter("IncludeSystemFolders", "true");

        if (vault.FolderByGUID(parentFolderGUID) == null)
        {
            throw new Exception(Properties.Resources.Message_DetectedDifferenceBetweenTargetVaultAndComponentFolder);
        }

        var result = vault.GetFolders(
            parentFolderGUID,
            string.Empty,
            argShowExtendedNode: true,
            new TEDMS_VaultFlagSet(0, TEDMS_VaultFlag.eVaultFlag_IncludeSystemDates),
            null,
            context);

        if (!result.GetResult().GetSuccess())
        {
            throw new Exception(result.GetResult().GetFirstErrorMessage());
        }

        var folders = result.GetFolders();

        // The count is read once before the loop.
        for (int i = 0, l = folders.GetCount(); i < l; i++)
        {
            // IETM_Folder does not provide interface "HRID"...
            var folder = (IULB_Folder)folders.Get(i);

            if (string.Equals(folder.GetHRID(), "Datasheets", StringComparison.Ordinal))
            {
                return folder;
            }
        }

        return null;
    }

    /// <summary>
    /// Reuses the "Datasheets" child folder when it exists, otherwise creates one with a new GUID,
    /// placement-not-allowed attributes and a naming scheme. The HRID set here must match the
    /// string GetInvisibleFolder searches for, or every call would add another folder. Returns null
    /// when AddFolders fails.
    /// </summary>
    public static IULB_Folder? GetDatasheetFolder(IEDMS_Vault vault, string componetFolderGUID)
    {
        IULB_Folder folder = GetInvisibleFolder(vault, componetFolderGUID);
        if (folder != null)
        {
            return folder;
        }

        folder = vault.CreateFolder();
        folder.SetGUID(Helpers.NewGuidUpperString());
        folder.SetHRID("Datasheets");
        folder.SetDescription(string.Empty);
        folder.SetFolderTypeGUID("3893BDB4-A89C-477A-B5BB-D4D52E424DF1"); // GENERIC_SUBMITTAL
        folder.SetParentFolderGUID(componetFolderGUID);
        folder.SetAttributes((int)TULB_FolderAttributes.eFolderAttribute_PlacementNotAllowed);
        folder.SetNamingScheme("$CONTENT_TYPE_CODE-001-{A0000}");

        var folders = vault.CreateInterfaceList();
        folders.Add(folder);

        bool result = EDMS.HandleFirstEditResult(
            vault.AddFolders(folders, new TEDMS_VaultFlagSet(0, TEDMS_VaultFlag.eVaultFlag_UpdateAddOnComputedProperties), null, null),
            Properties.Resources.Message_FailedToCreateNewFolder);

        if (!result)
        {
            return null;
        }

        return folder;
    }

    /// <summary>
    /// Starts the EDesignData server only so GlobalVars.EDesignData is available, returning
    /// string.Empty if it is not. Throws when the datasheet content type cannot be read, and
    /// otherwise asks for a candidate item name in the folder.
    /// </summary>
    public static string GetNewItemHRID(IEDMS_Vault vault, IULB_Folder folder)
    {
        // !!! We start server only to access vault design data.
        GlobalVars.Client.StartServer("EDesignData");

        if (GlobalVars.EDesignData == null)
        {
            return string.Empty;
        }

        var typesResult = vault.GetContentTypesByGUID("E7A7EE4E-DBDC-4997-A540-238752C22516", new TEDMS_VaultFlagSet(0, TEDMS_VaultFlag.eVaultFlag_UpdateAddOnComputedProperties), null, null);

        var datasheetContentType = typesResult.GetFirstContentType();

        if (!typesResult.GetResult().GetSuccess() || (datasheetContentType == null))
        {
            throw new Exception(Properties.Resources.Message_CanNotGetContentTypes);
        }

        return GlobalVars.EDesignData.GetCandidateItemName(vault, folder, datasheetContentType, 1);
    }

    /// <summary>
    /// Does nothing for a missing path. It resets attributes to Normal on the directory and every
    /// entry below it, because a recursive Delete fails on read-only files.
    /// </summary>
    public static void ForceDeleteDirectory(string path)
    {
        if (!Directory.Exists(path))
        {
            return;
        }

        var directory = new DirectoryInfo(path) { Attributes = FileAttributes.Normal };

        foreach (var info in directory.GetFileSystemInfos("*", SearchOption.AllDirectories))
        {
            info.Attributes = FileAttributes.Normal;
        }

        directory.Delete(true);
    }

    /// <summary>
    /// Returns the combined path unchanged when it is under 255 characters and the name is under
    /// 160. Otherwise the name without its extension is cut to its first 20 characters, e.g. a
    /// 170-character name ending ".pdf" becomes those 20 characters plus ".pdf".
    /// </summary>
    public static string GetShortFileName(string filePath, string fileName)
    {
        string result = Path.Combine(filePath, fileName);

        if (result.Length < 255 && fileName.Length < 160) // <160 is only for vault
        {
            return result;
        }

        string extension = Path.GetExtension(fileName);
        string name = Path.GetFileNameWithoutExtension(fileName);
        name = name.Substring(0, 20);
        result = Path.Combine(filePath, name + extension);

        return result;
    }

    /// <summary>
    /// Reads the preferred life cycle, by HRID or GUID, from the CreateItemForm options.
    /// Definitions controlled per content type without a link to the datasheet content type are
    /// skipped. A preferred match returns at once. Otherwise the result is the last eligible
    /// definition whose management value is 1, falling back to the first eligible one, or null if
    /// none is eligible.
    /// </summary>
    public static IULB_LifeCycleDefinition? GetLifeCycleDefinition(IEDMS_Vault vault)
    {
        string lifeCyclePref = VaultManager.Instance.OptionsManager.ReadString("CreateItemForm", "LifeCycleDefinition", string.Empty) ?? string.Empty;

        var result = vault.GetAllLifeCycleDefinitions(new TEDMS_VaultFlagSet(0), null, null);

        if (!result.GetResult().GetSuccess())
        {
            throw new Exception(result.GetResult().GetFirstErrorMessage());
        }

        IULB_LifeCycleDefinition? firstLifeCycleDefinition = null;

        var lifeCyclies = result.GetLifeCycleDefinitions();
        for (int i = 0, l = lifeCyclies.GetCount(); i < l; i++)
        {
            var lifeCycle = (IULB_LifeCycleDefinition)lifeCyclies.Get(i);

            if (lifeCycle.GetControlPerContentType() && (lifeCycle.FindContentTypeLink("E7A7EE4E-DBDC-4997-A540-238752C22516") == null))
            {
                continue;
            }

            if (firstLifeCycleDefinition == null)
            {
                firstLifeCycleDefinition = lifeCycle;
            }

            if (lifeCyclePref.Equals(lifeCycle.GetHRID()) || lifeCyclePref.Equals(lifeCycle.GetGUID()))
            {
                return lifeCycle;
            }
            if (lifeCycle.GetLifeCycleManagement() == (TULB_LifeCycleManagement)1)
            {
                firstLifeCycleDefinition = lifeCycle;
            }
        }

        return firstLifeCycleDefinition;
    }

    /// <summary>
    /// Walks stages in order and the states within each stage, returning the first state flagged
    /// initial. Returns null for a null definition or when no state is initial.
    /// </summary>
    public static IULB_LifeCycleState? GetInitialLifeCycleState(IULB_LifeCycleDefinition? definition)
    {
        if (definition == null)
        {
            return null;
        }

        int stagesCount = definition.GetStageCount();
        for (int i = 0; i < stagesCount; i++)
        {
            var stage = definition.GetStage(i);
            var l = stage.GetStateCount();
            for (int n = 0; n < l; n++)
            {
                var state = stage.GetState(n);
                if (state.GetIsInitialState())
                {
                    return state;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Same selection as GetLifeCycleDefinition, using the RevisionScheme option. Without a
    /// preferred match, the last eligible scheme with exactly three levels wins over the first
    /// eligible one.
    /// </summary>
    public static IULB_RevisionNamingScheme? GetRevisionNamingScheme(IEDMS_Vault vault)
    {
        string revisionPref = VaultManager.Instance.OptionsManager.ReadString("CreateItemForm", "RevisionScheme", string.Empty) ?? string.Empty;

        var result = vault.GetAllRevisionNamingSchemes(new TEDMS_VaultFlagSet(0), null, null);

        if (!result.GetResult().GetSuccess())
        {
            throw new Exception(result.GetResult().GetFirstErrorMessage());
        }

        IULB_RevisionNamingScheme? firstRevisionScheme = null;

        var revisionSchemes = result.GetRevisionNamingSchemes();

        for (int i = 0, l = revisionSchemes.GetCount(); i < l; i++)
        {
            var revisionScheme = (IULB_RevisionNamingScheme)revisionSchemes.Get(i);

            if (revisionScheme.GetControlPerContentType() && (revisionScheme.FindContentTypeLink("E7A7EE4E-DBDC-4997-A540-238752C22516") == null))
            {
                continue;
            }

            if (firstRevisionScheme == null)
            {
                firstRevisionScheme = revisionScheme;
            }

            if (revisionPref.Equals(revisionScheme.GetHRID()) || revisionPref.Equals(revisionScheme.GetGUID()))
            {
                return revisionScheme;
            }
            if (revisionScheme.GetLevelCount() == 3)
            {
                firstRevisionScheme = revisionScheme;
            }
        }

        return firstRevisionScheme;
    }


    /// <summary>
    /// If a revision already carries this hash, that item's GUID is returned, and shortFileName is
    /// the original file name. Otherwise the file is copied into a freshly emptied
    /// %TEMP%\ReleaseToVault and a Datasheets folder is ensured. The code then resolves life cycle,
    /// initial state, revision scheme and HRID, adds the item and its revision, and releases the
    /// revision from that directory. Each missing prerequisite throws.
    /// </summary>
    public static string ReleaseFileToVault(IEDMS_Vault vault, string componetFolderGUID, string fileName, string fileHash, string caption, out string shortFileName)
    {
        shortFileName = Path.GetFileName(fileName);

        string itemGUID = GetItemGUIDByHash(vault, fileHash);

        if (!string.IsNullOrEmpty(itemGUID))
        {
            return itemGUID;
        }

        // The release is given this directory, not a single file, so it is wiped first to leave
        // only the current file in it.
        string releasePath = Path.Combine(Path.GetTempPath(), "ReleaseToVault");
        string fullFileName = GetShortFileName(releasePath, Path.GetFileName(fileName));

        var folder = GetDatasheetFolder(vault, componetFolderGUID);
        if (folder == null)
        {
            throw new Exception(Properties.Resources.Message_FailedToCreateNewFolder);
        }

        // May differ from the original name after GetShortFileName truncation;
        // AddDatasheetFromFile stores it as the link's FileName.
        shortFileName = Path.GetFileName(fullFileName);

        ForceDeleteDirectory(releasePath);

        if (!Directory.CreateDirectory(releasePath).Exists)
        {
            throw new Exception(Properties.Resources.Message_CanNotCreateTempDirectory);
        }

        File.Copy(fileName, fullFileName, true);

        var lifeCycleDefinition = GetLifeCycleDefinition(vault);

        if (lifeCycleDefinition == null)
        {
            throw new Exception(Properties.Resources.Message_CanNotGetLifeCycleDefinition);
        }

        var lifeCycleState = GetInitialLifeCycleState(lifeCycleDefinition);

        if (lifeCycleState == null)
        {
            throw new Exception(Properties.Resources.Message_CanNotGetInitialLifeCycleState);
        }

        var revisionScheme = GetRevisionNamingScheme(vault);
        if (revisionScheme == null)
        {
            throw new Exception(Properties.Resources.Message_CanNotGetRevisionNamingScheme);
        }

        string itemHRID = GetNewItemHRID(vault, folder);

        var item = vault.CreateItem();
        var revision = vault.CreateItemRevision();

        item.SetGUID(VaultExplorer.Common.Utils.Helpers.NewGuidUpperString());
        // When no candidate name is available, the item GUID doubles as its HRID.
        if (string.IsNullOrEmpty(itemHRID))
        {
            itemHRID = item.GetGUID();
        }
        item.SetHRID(itemHRID);
        item.SetFolderGUID(folder.GetGUID());
        item.SetContentTypeGUID("E7A7EE4E-DBDC-4997-A540-238752C22516");
        item.SetDescription(Path.GetFileName(fileName));
        item.SetLifeCycleDefinitionGUID(lifeCycleDefinition.GetGUID());
        item.SetRevisionNamingSchemeGUID(revisionScheme.GetGUID());

        // The revision HRID is the item HRID plus "-1", e.g. "ABC" gives "ABC-1". The revision ID
        // is a single level "1" with an empty separator whatever the chosen scheme's level count.
        revision.SetHRID(item.GetHRID() + "-1");
        revision.SetGUID(VaultExplorer.Common.Utils.Helpers.NewGuidUpperString());
        revision.SetDescription(Path.GetFileName(fileName));
        revision.SetComment(caption);
        revision.SetFolderGUID(item.GetFolderGUID());
        revision.SetLifeCycleStateGUID(lifeCycleState.GetGUID());
        revision.SetContentTypeGUID(item.GetContentTypeGUID());
        revision.SetFolderGUID(item.GetFolderGUID());
        revision.ClearRevisionIdLevels();
        revision.ClearRevisionIdSeparators();
        revision.AddRevisionIdLevel("1");
        revision.AddRevisionIdSeparator(string.Empty);
        revision.SetRevisionId("1");

        var items = vault.CreateInterfaceList();
        items.Add(item);

        var revisions = vault.CreateInterfaceList();
        revisions.Add(revision);

        // Item and revision are added in one call; a failure throws with the vault's first error
        // message.
        var itemResult = vault.AddItems(items, revisions, new TEDMS_VaultFlagSet(0, TEDMS_VaultFlag.eVaultFlag_UpdateAddOnComputedProperties));

        if (!itemResult.GetResult().GetSuccess())
        {
            throw new Exception(string.Format(Properties.Resources.Message_DatasheetReleaseFailed, itemResult.GetResult().GetFirstErrorMessage()));
        }

        // The release uses the revision fetched back by GUID after AddItems, not the locally built
        // object.
        revision = vault.ItemRevisionByGUID(revision.GetGUID());

        var folders = vault.CreateDataFoldersList();
        folders.Add((TULB_ReleasedFileType)1, releasePath);

        // FileHash is set before release so that GetItemGUIDByHash finds this item on the next
        // attempt with the same content.
        revision.SetParameter(Parameter.FileName, Path.GetFileName(fileName));
        revision.SetParameter(Parameter.FileHash, fileHash);
        revision.SetParameter(Parameter.FileSize, GetFileSize(fileName));
        revision.SetParameter(Parameter.Caption, caption);

        var revResult = vault.ReleaseItemRevision(revision, null, folders, new TEDMS_VaultFlagSet(0, TEDMS_VaultFlag.eVaultFlag_UpdateAddOnComputedProperties));

        // The temp copy is made writable and deleted before the release result is checked, so it
        // is removed even when the release fails.
        var finfo = new FileInfo(fullFileName);
        finfo.Attributes = FileAttributes.Normal;
        File.Delete(fullFileName);

        if (!revResult.GetResult().GetSuccess())
        {
            throw new Exception(string.Format(Properties.Resources.Message_DatasheetReleaseFailed, revResult.GetResult().GetFirstErrorMessage()));
        }

        return revision.GetItemGUID();
    }

    /// <summary>
    /// Returns false without touching the vault when the grid already has a row with this hash.
    /// Otherwise it releases the file, or reuses the item with that hash, using the current
    /// revision's folder as the component folder. It then links the current item to the datasheet
    /// item and returns whether that link was created.
    /// </summary>
    public static bool AddDatasheetFromFile(IEDMS_Vault vault, IULB_ItemRevision revision, ObservableCollection<RowDatasheet> dataSource, string fileName, string fileCaption)
    {
        string shortFileName = string.Empty;
        string fileHash = Utils.GetFileHash(fileName);

        if (Utils.CheckDuplicate(dataSource, fileHash))
        {
            return false;
        }

        string newItemGUID = ReleaseFileToVault(vault, revision.GetFolderGUID(), fileName, fileHash, fileCaption, out shortFileName);

        return !string.IsNullOrEmpty(newItemGUID) && CreateItemLink(vault, revision.GetItemGUID(), newItemGUID, shortFileName, GetFileSize(fileName), fileHash, fileCaption);
    }

    /// <summary>
    /// The temp copy's attributes are reset to Normal before it is copied over destFileName,
    /// overwriting any existing file.
    /// </summary>
    public static void SaveFileFromVault(IEDMS_Vault vault, string itemGUID, string destFileName, string fileExtension)
    {
        string file = DownloadFileFromVault(vault, itemGUID, Path.GetFileName(destFileName), fileExtension);
        File.SetAttributes(file, FileAttributes.Normal);
        File.Copy(file, destFileName, true);
    }

    /// <summary>
    /// Takes the item's latest revision and asks the vault file cache for its cached files,
    /// throwing on failure. It ensures the cache folder exists and finds the first cached released
    /// file with the given extension. That file is copied to the temp folder under fileName, and
    /// the temp path is returned.
    /// </summary>
    public static string DownloadFileFromVault(IEDMS_Vault vault, string itemGUID, string fileName, string fileExtension)
    {
        var revision = Utils.GetLastRevision(vault, itemGUID);

        //Кэш
        var vaultFileCache = EDP.Utils.GetEDMS_VaultFileCache();

        if (vaultFileCache == null)
        {
            throw new Exception(Properties.Resources.Message_ErrorExecuteGetEDMS_VaultFileCache);
        }

        var paths = vaultFileCache.GetCachedFilesForItemRevision(vault, revision.GetGUID(), new TEDMS_VaultFlagSet(TEDMS_VaultFlag.eVaultFlag_IncludeSystemDates, 0), null, null);

        if (!paths.GetResult().GetSuccess())
        {
            throw new Exception(paths.GetResult().GetMessage());
        }

        string cachFolder = paths.GetResult().GetFilePath();

        if (!Directory.CreateDirectory(cachFolder).Exists)
        {
            throw new Exception(string.Format(Properties.Resources.Message_CanNotGetCaсheDirectory, cachFolder));
        }

        IEDM_FileResult pathToDoc = vaultFileCache.FindFirstFilePath(vault, revision, (TULB_ReleasedFileType)1, fileExtension);

        if (!pathToDoc.GetSuccess())
        {
            throw new Exception(Properties.Resources.Message_CanNotFindFile);
        }

        // SaveFileFromVault passes the destination's name, so the temp copy already carries the
        // final file name.
        string toFile = Path.GetTempPath() + fileName;

        // An existing temp file is made writable and removed before the copy.
        if (File.Exists(toFile))
        {
            File.SetAttributes(toFile, FileAttributes.Normal);
            File.Delete(toFile);
        }

        File.Copy(pathToDoc.GetFilePath(), toFile, true);

        return toFile;
    }

    /// <summary>
    /// Maps a revision to ItemLinkParameters: the GUIDs come from the revision, the rest from named
    /// parameters, with missing ones as "". The VaultGUID key is "VaultGUID" via nameof on the
    /// property.
    /// </summary>
    public static ItemLinkParameters GetItemLinkParameters(IULB_ItemRevision revision)
    {
        return new ItemLinkParameters
        {
            GUID = revision.GetGUID(),
            ItemGUID = revision.GetItemGUID(),
            ItemLinkGUID = StrEmptyIfNull(revision.GetParameterByName(Parameter.ItemLinkGUID)),
            VaultGUID = StrEmptyIfNull(revision.GetParameterByName(nameof(ItemLinkParameters.VaultGUID))),
            FileName = StrEmptyIfNull(revision.GetParameterByName(Parameter.FileName)),
            FileSize = StrEmptyIfNull(revision.GetParameterByName(Parameter.FileSize)),
            FileHash = StrEmptyIfNull(revision.GetParameterByName(Parameter.FileHash)),
            FileCaption = StrEmptyIfNull(revision.GetParameterByName(Parameter.Caption)),
            State = StrEmptyIfNull(revision.GetParameterByName(Parameter.State))
        };
    }

    public static bool IsURL(string uriName)
    {
        return Uri.TryCreate(uriName, UriKind.Absolute, out Uri uriResult)
               && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
    }
    #endregion
}
