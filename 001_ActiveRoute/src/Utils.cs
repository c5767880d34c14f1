/*
 * Shared helpers for the routing command: temp folder setup, file copying, keyboard polling,
 * cleaning names for the router and for file names, PCB group iteration and time formatting.
 * ExceptionBarrier runs an action and turns any exception into a false result. An
 * InformationMessageException ends in an error window, while other exceptions go to the client's
 * exception handler unless suppressed. K1Mil and InternalUnits use the same 10000-per-mil scale as
 * ScmdTemplate's box expansion.
 */
using Melnotro.Controls.Wpf;
using DXP;
using PCB;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;

namespace ActiveRoute;

public static class Utils
{
    public const int K1Mil = 10000;
    private const int InternalUnits = 10000;
    private const string ParameterListDelimiter = ";";

    // ReSharper disable once InconsistentNaming
    [DllImport("user32.dll", EntryPoint = "GetAsyncKeyState")]
    private static extern short GetAsyncKeyState(Keys vkey);

    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    internal static extern UIntPtr GetForegroundWindow();

    // connections from areas outside the board box are included in the routing work area
    public static readonly TObjectSet RouteFilter = new[]
        {
            TObjectId.eNoObjectId,
            TObjectId.eTrackObject,
            TObjectId.eArcObject,
            TObjectId.eViaObject,
            TObjectId.ePadObject,
            TObjectId.ePolyObject,
            TObjectId.eRegionObject,
            TObjectId.eFillObject,
            TObjectId.eConnectionObject,
        }.CreateTObjectSet();

    public static bool DebugMode { get; }
    public static bool DebugModeGloss { get; }

    /// <summary>
    /// An existing folder is deleted with its contents before a new one is made. If the folder
    /// still exists after the delete, that counts as a failure so the caller moves on to another
    /// name. Any exception becomes a false result with its message in error.
    /// </summary>
    private static bool TryCreateFolder(string path, out string error)
    {
        error = "";
        try
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
                if (Directory.Exists(path))
                {
                    throw new UnauthorizedAccessException("Can not delete folder.");
                }
            }

            Directory.CreateDirectory(path);
            return true;
        }
        catch (Exception e)
        {
            error = e.Message;
            return false;
        }
    }
    /// <summary>
    /// Tries up to three folders under the temp path: name, then name with a "_yyMMdd_HHmmss"
    /// timestamp, then "AR" with the same timestamp. Only the error from the last attempt is
    /// reported, through an exception that ExceptionBarrier shows to the user.
    /// </summary>
    internal static string CreateTempFolder(string name)
    {
        var err = "";
        var path = Path.Combine(Path.GetTempPath(), name);
        if (!TryCreateFolder(path, out err))
        {
            var timePart = DateTime.Now.ToString("_yyMMdd_HHmmss");
            path = Path.Combine(Path.GetTempPath(), name + timePart);
            if (!TryCreateFolder(path, out err))
            {
                path = Path.Combine(Path.GetTempPath(), "AR" + timePart);
                if (!TryCreateFolder(path, out err))
                {
                    throw new InformationMessageException("Cannot create folder " + path + '.' + Environment.NewLine + Environment.NewLine + err);
                }
            }
        }

        return path;
    }

    internal static void CopyFile(string filename, string sourceDir, string destDir)
    {
        // An existing file at the destination is overwritten.
        File.Copy(Path.Combine(sourceDir, filename), Path.Combine(destDir, filename), true);
    }

    /// <summary>
    /// Returns false both when there is no workspace and when the workspace gives no message
    /// manager.
    /// </summary>
    internal static bool TryGetMessageManager(out IDXPMessagesManager? messageManager)
    {
        messageManager = null;
        var wrkSpace = DXP.GlobalVars.DXPWorkSpace;
        if(wrkSpace == null) { return false; }
        messageManager = wrkSpace.DM_MessagesManager();
        return messageManager != null;
    }

    /// <summary>
    /// Any nonzero key state counts as pressed. With GetAsyncKeyState this includes the bit set
    /// when the key went down after an earlier call.
    /// </summary>
    internal static bool IsEscPressed()
    {
        return GetAsyncKeyState(Keys.Escape) != 0;
    }

    /// <summary>
    /// Maps each listed partition to its enum name without the leading 'e'. Any other value throws
    /// a plain Exception, which ExceptionBarrier sends to the client handler rather than to a
    /// dialog.
    /// </summary>
    internal static string LayerPartitionToStringInternal(TLayerPartition l)
    {
        string res;
        switch (l)
        {
            case TLayerPartition.eNoLayer:
                res = "NoLayer";
                break;
            case TLayerPartition.eTopLayer:
                res = "TopLayer";
                break;
            case TLayerPartition.eMidLayer:
                res = "MidLayer";
                break;
            case TLayerPartition.eBottomLayer:
                res = "BottomLayer";
                break;
            case TLayerPartition.eInternalPlane:
                res = "InternalPlane";
                break;
            case TLayerPartition.eMechanicalLayer:
                 res = "MechanicalLayer";
                break;
            case TLayerPartition.eTopOverlay:
                res = "TopOverlay";
                break;
            case TLayerPartition.eBottomOverlay:
                res = "BottomOverlay";
                break;
            case TLayerPartition.eTopPaste:
                res = "TopPaste";
                break;
            case TLayerPartition.eBottomPaste:
                res = "BottomPaste";
                break;
            case TLayerPartition.eTopSolder:
                res = "TopSolder";
                break;
            case TLayerPartition.eBottomSolder:
                res = "BottomSolder";
                break;
            case TLayerPartition.eDrillGuide:
                res = "DrillGuide";
                break;
            case TLayerPartition.eKeepOut:
                res = "KeepOut";
                break;
            case TLayerPartition.eDrillDrawing:
                res = "DrillDrawing";
                break;
            case TLayerPartition.eMultiLayer:
                res = "MultiLayer";
                break;
            case TLayerPartition.eConnectLayer:
                res = "ConnectLayer";
                break;
            case TLayerPartition.ePadHoleLayer:
                res = "PadHoleLayer";
                break;
            case TLayerPartition.eViaHoleLayer:
                res = "ViaHoleLayer";
                break;
            case TLayerPartition.eTopPadMaster:
                res = "TopPadMaster";
                break;
            case TLayerPartition.eBottomPadMaster:
                res = "BottomPadMaster";
                break;
            case TLayerPartition.eTopCoverlayOutlineLayer:
                res = "TopCoverlayOutlineLayer";
                break;
            case TLayerPartition.eBottomCoverlayOutlineLayer:
                res = "BottomCoverlayOutlineLayer";
                break;
            default:
                throw new Exception("Layer partition is not found");
        }

        return res;
    }
    /// <summary>
    /// Decomposes to FormD, drops nonspacing marks and recomposes to FormC. "é" splits into "e"
    /// plus a combining accent, and the accent is dropped. Characters with no decomposition, such
    /// as "ø", are kept.
    /// </summary>
    public static string RemoveDiacritics(string text)
    {
        var normalizedString = text.Normalize(System.Text.NormalizationForm.FormD);
        var stringBuilder = new System.Text.StringBuilder();
        foreach (var c in normalizedString)
        {
            var clss = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c);
            if (clss != System.Globalization.UnicodeCategory.NonSpacingMark)
            {
                stringBuilder.Append(c);
            }
        }

        return stringBuilder.ToString().Normalize(System.Text.NormalizationForm.FormC);
    }

    /// <summary>
    /// Example: "Net (A)" becomes "Net~SP~~LP~A~RP~", so the result has no spaces or parentheses.
    /// </summary>
    public static string TrimNetName(string value)
    {
        var name = value.Replace(" ", "~SP~").Replace("(", "~LP~").Replace(")", "~RP~");
        return RemoveDiacritics(name);
    }

    public static string GetCorrectFileName(string sourceName)
    {
        // Each listed character becomes one underscore, so "a/b:c" gives "a_b_c".
        var invalidChars = new Regex(@"[#%&{}\\<>*?/$!'\"":@]");
        return invalidChars.Replace(sourceName, "_");
    }

    /// <summary>
    /// Wraps the action so that returning without an exception counts as success.
    /// </summary>
    public static bool ExceptionBarrier(Action action, bool suppressException = false)
    {
        return ExceptionBarrier(() =>
        {
            action();
            return true;
        }, suppressException);
    }

    /// <summary>
    /// InformationMessageException always opens the error window, even when suppressException is
    /// set. Any other exception goes to the client handler unless suppressed. Both paths return
    /// false, the same value an action returns when it reports failure.
    /// </summary>
    public static bool ExceptionBarrier(Func<bool> action, bool suppressException = false)
    {
        try
        {
            return action();
        }
        catch (InformationMessageException e)
        {
            var msg = new ErrorMessageWindow(e.Message, e.ToString());
            msg.ShowDialog();
            return false;
        }
        catch (Exception e)
        {
            if (!suppressException)
                DXP.GlobalVars.Client.HandleException(e.ToString());

            return false;
        }
    }

    /// <summary>
    /// The sequence is lazy: the group iterator is created on the first MoveNext.
    /// GroupIterator_Destroy runs only when enumeration goes past the last object. A null layerSet
    /// selects all layers.
    /// </summary>
    public static IEnumerable<IPCB_Primitive> IterateGroup(this IPCB_Group group, TObjectSet objSet,
        TV6_LayerSet? layerSet)
    {
        var iterator = group.GroupIterator_Create();
        iterator.AddFilter_ObjectSet(objSet);
        if (layerSet == null)
        {
            iterator.AddFilter_AllLayers();
        }
        else
        {
            iterator.AddFilter_LayerSet(layerSet);
        }

        for (var pobject = iterator.FirstPCBObject(); pobject != null; pobject = iterator.NextPCBObject())
        {
            yield return pobject;
        }

        group.GroupIterator_Destroy(ref iterator);
    }

    /// <summary>
    /// Minutes come from total seconds, so hours fold into minutes. 3725 seconds gives "62:05",
    /// where the seconds part is the TimeSpan's seconds component.
    /// </summary>
    public static string TimeSpanToMinutes(TimeSpan time)
    {
        var sec = (int)time.TotalSeconds;
        var minStr = $"{sec / 60:00}";
        var secStr = $"{time:ss}";
        return $"{minStr}:{secStr}";
    }

    /// <summary>
    /// Example: [1, 2, 3] gives "1;2;3".
    /// </summary>
    public static string JoinParameterList<T>(IEnumerable<T> list) => string.Join(ParameterListDelimiter, list);
}
